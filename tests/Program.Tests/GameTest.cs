using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test gets a fresh scene, clock, input and PlayerPrefs file; scenes are built in code as a level would hold them.
public abstract class GameTest
{
	protected GameTest() { Host.Reset(); }

	// A scene object with the parts the scripts reach for, shown and lit by nothing until a script does.
	protected static GameObject Prop(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		foreach (Type t in new[] { typeof(Renderer), typeof(Collider), typeof(AudioSource), typeof(ParticleEmitter), typeof(Light), typeof(Animation) })
			go.AddComponent(t);
		go.renderer.enabled = go.particleEmitter.emit = go.light.enabled = false;
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	protected static void Props(params string[] names) { foreach (string n in names) Prop(n); }

	// Adds a script as a level holds it: its scene fields are filled before Awake.
	protected static T Add<T>(GameObject go, Action<T> set = null) where T : MonoBehaviour
	{
		bool active = go.activeSelf;
		go.SetActive(false);
		T script = go.AddComponent<T>();
		Fill(script);
		if (set != null) set(script);
		go.SetActive(active);
		return script;
	}

	protected static T Add<T>(string name, Action<T> set = null) where T : MonoBehaviour { return Add(Prop(name), set); }

	static object Make(Type type, string name, int index = 0)
	{
		if (type == typeof(Vector3)) return new Vector3(index, index, index);
		if (type == typeof(GameObject)) return Prop(name);
		if (typeof(Component).IsAssignableFrom(type))
		{
			GameObject go = Prop(name);
			return go.GetComponent(type) ?? go.AddComponent(type);
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(type)) return Activator.CreateInstance(type);
		return null;
	}

	static void Fill(MonoBehaviour script)
	{
		for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				object value = f.GetValue(script);
				if (f.FieldType.IsArray && (value == null || ((Array)value).Length == 0))
				{
					Array array = Array.CreateInstance(f.FieldType.GetElementType(), 20);
					for (int i = 0; i < 20; i++) array.SetValue(Make(f.FieldType.GetElementType(), f.Name + "[" + i + "]", i), i);
					if (array.Length > 0 && array.GetValue(0) != null) f.SetValue(script, array);
				}
				else if (value == null && f.FieldType == typeof(string)) f.SetValue(script, "");
				else if (value == null) f.SetValue(script, Make(f.FieldType, f.Name));
			}
	}

	// The player with its camera, and the level's faders.
	protected static GameObject Player()
	{
		GameObject player = Prop("Player");
		player.tag = "Player";
		Add<FPSInputController>(player);
		player.AddComponent<FPSWalker>();
		Add<MouseLook>(player, m => m.axes = MouseLook.RotationAxes.MouseX);
		GameObject camera = Prop("Main Camera", player.transform);
		camera.tag = "MainCamera";
		foreach (Type t in new[] { typeof(Camera), typeof(AudioListener), typeof(NoiseEffect), typeof(DepthOfField) }) camera.AddComponent(t);
		Add<MouseLook>(camera, m => m.axes = MouseLook.RotationAxes.MouseY);
		return player;
	}

	// The key bindings that the splash scene sets up for a new game.
	protected static void Controls()
	{
		GameObject go = new GameObject("Controls");
		go.SetActive(false);
		go.AddComponent<splashLogic>().SetupControls();
	}

	protected static faderScript Faders() { return Add<faderScript>("Faders", f => f.player = GameObject.Find("Player")); }

	// A room: faders, the player holding the room's script, and the props the script looks up by name.
	protected static T Room<T>(string level, Action<T> set, params string[] props) where T : MonoBehaviour
	{
		if (level != null)
		{
			Application.LoadLevel(level);
			Host.Frame();
		}
		Props(props);
		GameObject player = Player();
		Faders();
		T logic = Add(player, set);
		Host.Frame();
		return logic;
	}

	// Walks into an exit trigger and returns the level the faders are taking the player to.
	protected static string ExitTo(GameObject player, string trigger)
	{
		Enter(player, trigger);
		return GameObject.Find("Faders").GetComponent<faderScript>().destLevel;
	}

	protected static void Frames(int n) { for (int i = 0; i < n; i++) Host.Frame(); }

	protected static void Tap(KeyCode key)
	{
		Host.Press(key);
		Host.Frame();
		Host.Release(key);
		Host.Frame();
	}

	protected static void Button(string name)
	{
		Host.SetButton(name, true);
		Host.Frame();
		Host.SetButton(name, false);
		Host.Frame();
	}

	protected static void Enter(GameObject other, string trigger) { Host.Enter(other, GameObject.Find(trigger) ?? Prop(trigger)); Host.Frame(); }

	protected static string Level { get { return Application.loadedLevelName; } }

	protected static void AssertNoExceptions() { Assert.DoesNotContain(Host.log, line => line.StartsWith("Exception")); }
}
