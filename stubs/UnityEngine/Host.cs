// Stand-in for the Unity engine's player loop, plus the host's controls (not Unity's): run frames, press keys,
// set buttons and axes, type text, report triggers, hover and click objects, report controller hits, read the GUI and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each Frame call runs one frame in a fixed order: Start for new behaviours, exactly one
	/// FixedUpdate with fixedDeltaTime set to deltaTime (Unity may run several or none per frame),
	/// rigidbody steps, trigger and hit callbacks, mouse messages, Update, due Invokes, coroutines,
	/// animation and audio, LateUpdate, OnGUI, deferred destroys, then any pending level swap. The
	/// only lifecycle messages sent here are Awake and Start, where Unity would also send OnEnable,
	/// OnDisable and OnDestroy.
	/// </summary>
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public double waitUntil;
			public object waitFor;
			public Coroutine handle = new Coroutine();
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
		static List<Routine> routines = new List<Routine>();
		static List<Event> events = new List<Event>();
		static List<KeyValuePair<GameObject, GameObject>> inside = new List<KeyValuePair<GameObject, GameObject>>();
		static List<Action> physicsEvents = new List<Action>();
		static GameObject hovered, lastHovered;
		static bool clicked;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static double clock;
		internal static string pendingLevel;
		static string resetPrefs;
		internal static AsyncOperation pendingLoad;

		/// <summary>The game's scene names in build order, for LoadLevel(index).</summary>
		public static List<string> levels = new List<string>();
		/// <summary>Every level the game has loaded, in order.</summary>
		public static List<string> loaded = new List<string>();
		/// <summary>Debug.Log lines and the errors of callbacks.</summary>
		public static List<string> log = new List<string>();
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static List<string> gui = new List<string>();
		public static bool quit;
		/// <summary>The name SystemInfo.deviceName gives: this machine's, unless set.</summary>
		public static string deviceName;

		static Host() { Clear(); }

		/// <summary>A fresh scene, clock, input, screen, and a new empty PlayerPrefs file.</summary>
		public static void Reset()
		{
			Clear();
			if (resetPrefs != null) File.Delete(resetPrefs);
			resetPrefs = Path.Combine(Path.GetTempPath(), "Program.prefs." + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", resetPrefs);
		}

		static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
			objects.Clear(); destroys.Clear(); invokes.Clear(); routines.Clear(); events.Clear(); inside.Clear(); physicsEvents.Clear();
			levels.Clear(); loaded.Clear(); log.Clear(); gui.Clear();
			hovered = lastHovered = null;
			clicked = quit = false;
			deviceName = Environment.MachineName;
			clock = 0;
			pendingLevel = null;
			pendingLoad = null;
			Input.held.Clear(); Input.down.Clear(); Input.buttonsHeld.Clear(); Input.buttonsDown.Clear(); Input.axes.Clear();
			Application.loadedLevelName = "";
			Application.loadedLevel = 0;
			Screen.SetResolution(1024, 768, false);
			Screen.showCursor = true;
			Screen.lockCursor = false;
			RenderSettings.fogDensity = 0.01f;
			AudioListener.volume = 1;
			// Seeded with 1 on every reset, so random values repeat from run to run, while Unity
			// seeds its generator differently at each start.
			Random.generator = new System.Random(1);
			Event.current = null;
		}

		public static void Press(KeyCode key)
		{
			Input.held.Add(key);
			Input.down.Add(key);
			events.Add(new Event { type = EventType.KeyDown, keyCode = key });
		}

		public static void Release(KeyCode key)
		{
			Input.held.Remove(key);
			events.Add(new Event { type = EventType.KeyUp, keyCode = key });
		}

		public static void SetButton(string name, bool pressed)
		{
			if (pressed && Input.buttonsHeld.Add(name)) Input.buttonsDown.Add(name);
			if (!pressed) Input.buttonsHeld.Remove(name);
		}

		public static void SetAxis(string name, float value) { Input.axes[name] = value; }

		public static void Type(string text)
		{
			foreach (char c in text) events.Add(new Event { type = EventType.KeyDown, character = c });
		}

		/// <summary>The object other enters trigger's collider: OnTriggerEnter next frame, OnTriggerStay every frame after, until Exit.</summary>
		public static void Enter(GameObject other, GameObject trigger)
		{
			Collide(other, trigger, "OnTriggerEnter");
			physicsEvents.Add(() => inside.Add(new KeyValuePair<GameObject, GameObject>(other, trigger)));
		}

		public static void Exit(GameObject other, GameObject trigger)
		{
			inside.RemoveAll(p => p.Key == other && p.Value == trigger);
			Collide(other, trigger, "OnTriggerExit");
		}

		static void Collide(GameObject other, GameObject trigger, string message)
		{
			if (other.collider == null) other.AddComponent<Collider>();
			if (trigger.collider == null) trigger.AddComponent<Collider>();
			physicsEvents.Add(() =>
			{
				if (!other || !trigger || !other.activeInHierarchy || !trigger.activeInHierarchy) return;
				Broadcast(trigger, message, false, other.collider);
				Broadcast(other, message, false, trigger.collider);
			});
		}

		public static void Hover(GameObject go) { hovered = go; }
		public static void Click(GameObject go) { hovered = go; clicked = true; }

		public static void Hit(GameObject controller, GameObject other, Vector3 moveDirection)
		{
			if (other.collider == null) other.AddComponent<Collider>();
			ControllerColliderHit hit = new ControllerColliderHit { collider = other.collider, moveDirection = moveDirection };
			physicsEvents.Add(() => Broadcast(controller, "OnControllerColliderHit", false, hit));
		}

		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (double end = clock + seconds - 1e-6; clock < end;) Frame(deltaTime);
		}

		public static void Frame(float deltaTime = 0.02f)
		{
			clock += deltaTime;
			Time.deltaTime = Time.fixedDeltaTime = deltaTime;

			foreach (MonoBehaviour mb in Behaviours(false))
			{
				if (mb.started || !mb.enabled) continue;
				mb.started = true;
				Send(mb, "Start");
			}

			foreach (MonoBehaviour mb in Behaviours(true)) Send(mb, "FixedUpdate");
			foreach (GameObject go in Live()) foreach (Rigidbody rb in Of<Rigidbody>(go)) rb.Step(deltaTime);
			foreach (KeyValuePair<GameObject, GameObject> p in inside.ToArray())
			{
				if (!p.Key || !p.Value) { inside.Remove(p); continue; }
				Broadcast(p.Value, "OnTriggerStay", false, p.Key.collider);
				Broadcast(p.Key, "OnTriggerStay", false, p.Value.collider);
			}
			Action[] pending = physicsEvents.ToArray();
			physicsEvents.Clear();
			foreach (Action a in pending) a();

			// Only OnMouseExit, OnMouseOver and OnMouseDown are sent here, while Unity also sends
			// OnMouseEnter, OnMouseUp and OnMouseDrag.
			if (lastHovered != hovered && lastHovered) Broadcast(lastHovered, "OnMouseExit", true, null);
			lastHovered = hovered;
			if (hovered)
			{
				Broadcast(hovered, "OnMouseOver", true, null);
				if (clicked) Broadcast(hovered, "OnMouseDown", true, null);
			}
			clicked = false;

			foreach (MonoBehaviour mb in Behaviours(true)) Send(mb, "Update");

			foreach (KeyValuePair<MonoBehaviour, KeyValuePair<string, float>> inv in invokes.ToArray())
			{
				if (inv.Value.Value > clock + 1e-4) continue;
				invokes.Remove(inv);
				if (inv.Key) Send(inv.Key, inv.Value.Key);
			}

			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.waitUntil > clock + 1e-4) continue;
				if (r.waitFor is Coroutine && !((Coroutine)r.waitFor).done) continue;
				if (r.waitFor is AsyncOperation && !((AsyncOperation)r.waitFor).isDone) continue;
				Step(r);
			}

			foreach (GameObject go in Live())
			{
				foreach (Animation a in Of<Animation>(go)) a.Step(deltaTime);
				foreach (AudioSource s in Of<AudioSource>(go)) s.Step(deltaTime);
			}

			foreach (MonoBehaviour mb in Behaviours(true)) Send(mb, "LateUpdate");

			gui.Clear();
			// OnGUI sees only the queued key events, or a single Repaint when there are none,
			// while Unity also sends a Layout event before each Repaint and repaints every frame.
			if (events.Count == 0) events.Add(new Event { type = EventType.Repaint });
			foreach (Event e in events.ToArray())
			{
				Event.current = e;
				foreach (MonoBehaviour mb in Behaviours(true)) Send(mb, "OnGUI");
			}
			Event.current = null;
			events.Clear();
			Input.down.Clear();
			Input.buttonsDown.Clear();

			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
			{
				if (d.Value > clock + 1e-4) continue;
				destroys.Remove(d);
				Object o = d.Key;
				if (o is GameObject) MarkDestroyed((GameObject)o);
				else if (o is Component && !o.destroyed) { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
			}

			if (pendingLevel != null)
			{
				// Every object is destroyed on a level swap, including any that Unity would keep
				// through DontDestroyOnLoad.
				foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
				routines.Clear(); invokes.Clear(); inside.Clear(); physicsEvents.Clear(); destroys.Clear();
				hovered = lastHovered = null;
				Application.loadedLevelName = pendingLevel;
				Application.loadedLevel = Math.Max(0, levels.IndexOf(pendingLevel));
				loaded.Add(pendingLevel);
				pendingLevel = null;
				if (pendingLoad != null) pendingLoad.isDone = true;
				pendingLoad = null;
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		static GameObject[] Live() { return objects.FindAll(go => go.activeInHierarchy && !go.destroyed).ToArray(); }

		static IEnumerable<T> Of<T>(GameObject go) where T : Component
		{
			foreach (Component c in go.components.ToArray()) if (c is T && !c.destroyed) yield return (T)c;
		}

		static List<MonoBehaviour> Behaviours(bool startedAndEnabled)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				foreach (MonoBehaviour mb in Of<MonoBehaviour>(go))
					if (!startedAndEnabled || (mb.started && mb.enabled)) list.Add(mb);
			return list;
		}

		static void Broadcast(GameObject go, string message, bool enabledOnly, object argument)
		{
			foreach (MonoBehaviour mb in Of<MonoBehaviour>(go))
				if (!enabledOnly || mb.enabled) Send(mb, message, argument);
		}

		static void Send(MonoBehaviour mb, string message, object argument = null)
		{
			if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			MethodInfo m = FindMethod(mb.GetType(), message);
			if (m != null) Call(mb, m, m.GetParameters().Length == 0 ? new object[0] : new[] { argument });
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			Send(mb, "Awake");
		}

		internal static void AwakeAll(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Awake(c);
			foreach (Transform child in go.transform.children.ToArray()) AwakeAll(child.gameObject);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length < found.GetParameters().Length)) found = m;
			return methods[key] = found;
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found) && found != null) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
				foreach (Type t in all)
					if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) found = t;
			}
			return types[name] = found;
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type)) return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
			return value;
		}

		internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				IEnumerator routine = m.Invoke(mb, args) as IEnumerator;
				if (routine != null) StartCoroutine(mb, routine);
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Debug.Log("Exception in " + mb.GetType().Name + "." + m.Name + ": " + inner);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(routine);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		internal static void StopCoroutines(MonoBehaviour owner) { routines.RemoveAll(r => r.owner == owner); }

		static void Step(Routine r)
		{
			r.waitFor = null;
			while (r.stack.Count > 0)
			{
				bool moved;
				try { moved = r.stack.Peek().MoveNext(); }
				catch (Exception e)
				{
					Debug.Log("Exception in coroutine of " + r.owner.GetType().Name + ": " + e);
					moved = false;
					r.stack.Clear();
					break;
				}
				if (!moved) { r.stack.Pop(); continue; }
				object current = r.stack.Peek().Current;
				if (current is IEnumerator) { r.stack.Push((IEnumerator)current); continue; }
				if (current is WaitForSeconds) r.waitUntil = clock + ((WaitForSeconds)current).seconds;
				else r.waitFor = current;
				return;
			}
			r.handle.done = true;
			routines.Remove(r);
		}

		// Copies a GameObject with its children, components and their field values; references inside the copy point into the copy.
		internal static GameObject Clone(GameObject source, Transform parent)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, parent, map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				// Every instance field is copied, private and non-serialized ones too, while
				// Unity's Instantiate copies only serialized fields and leaves the rest as the new
				// instance's constructor sets them.
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
				MonoBehaviour mb = pair.Value as MonoBehaviour;
				if (mb != null) mb.awoken = mb.started = false;
			}
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null) { copy.transform.parent = parent; copy.transform.localPosition = source.transform.localPosition; copy.transform.localRotation = source.transform.localRotation; }
			copy.SetActive(source.activeSelf);
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToArray()) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value == null) return null;
			if (map.TryGetValue(value, out mapped)) return mapped;
			if (value is Material)
			{
				Material m = (Material)value;
				Material n = new Material { color = m.color, mainTexture = m.mainTexture };
				return n;
			}
			if (value is Array)
			{
				Array a = (Array)((Array)value).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value is Dictionary<string, AnimationState>)
			{
				Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
				foreach (KeyValuePair<string, AnimationState> s in (Dictionary<string, AnimationState>)value)
					states[s.Key] = new AnimationState { name = s.Value.name, time = s.Value.time, speed = s.Value.speed, length = s.Value.length, enabled = s.Value.enabled };
				return states;
			}
			return value;
		}
	}
}
