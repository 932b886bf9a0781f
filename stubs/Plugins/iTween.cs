// Stand-in for the iTween plug-in: each tween is an iTween component on its object, run per frame on the engine's clock.
// Position, rotation, scale, shake, colour, alpha and plain values, with time or speed, delay, ease, loop, path and callbacks.
// A new tween of the same kind on an object replaces the running one; an identical one is dropped (value tweens run side by side).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only five of iTween's ease types exist here, so their numeric values do not match iTween's
	/// enum.
	/// </summary>
	public enum EaseType { linear, easeInOutSine, easeInOutCirc, easeOutCirc, easeOutExpo }
	/// <summary>
	/// iTween also has pingPong, which this stub lacks.
	/// </summary>
	public enum LoopType { none, loop }

	string type, method;
	Hashtable args;
	float elapsed, delay, duration;
	bool begun, stopped;
	Vector3 from, to, applied;
	Vector3[] path;
	Color[] colorsFrom, colorsTo;
	float valueFrom, valueTo;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable();
		// iTween reports an odd number of arguments as an error, but here a trailing unpaired item
		// is silently dropped.
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", "to", args); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveBy(GameObject target, Vector3 amount, float time) { Launch(target, "move", "by", Hash("amount", amount, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", "to", args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotate", "by", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", "to", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleBy(GameObject target, Vector3 amount, float time) { Launch(target, "scale", "by", Hash("amount", amount, "time", time)); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", "position", args); }
	public static void ColorFrom(GameObject target, Color color, float time) { Launch(target, "color", "from", Hash("color", color, "time", time)); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "color", "fadeto", args); }
	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, "color", "fadefrom", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", "to", args); }

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.GetComponents<iTween>()) ((iTween)c).Dispose();
	}

	static void Launch(GameObject target, string type, string method, Hashtable args)
	{
		if (type != "value")
		{
			foreach (iTween running in target.GetComponents<iTween>())
			{
				if (running.type != type || running.method != method) continue;
				if (Same(running.args, args)) return;
				running.Dispose();
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.method = method;
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key])) return false;
		return true;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static Vector3 Point(object value) { return value is Transform ? ((Transform)value).position : (Vector3)value; }

	void Dispose()
	{
		stopped = true;
		Destroy(this);
	}

	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Axes(Vector3 start, float scale, bool add)
	{
		Vector3 v = add ? Vector3.zero : start;
		if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]) * scale;
		if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]) * scale;
		if (args.ContainsKey("z")) v.z = Convert.ToSingle(args["z"]) * scale;
		return add ? start + v : v;
	}

	void Begin()
	{
		begun = true;
		float distance = 0;
		if (type == "move")
		{
			from = Local ? transform.localPosition : transform.position;
			if (args.ContainsKey("path"))
			{
				// Each path point is joined to the next by a straight line, starting from the
				// current position. iTween instead moves along a smooth curve through the points.
				IList points = (IList)args["path"];
				path = new Vector3[points.Count + 1];
				path[0] = from;
				for (int i = 0; i < points.Count; i++) path[i + 1] = Point(points[i]);
				for (int i = 1; i < path.Length; i++) distance += Vector3.Distance(path[i - 1], path[i]);
			}
			else
			{
				to = args.ContainsKey("position") ? Point(args["position"]) : method == "by" ? from + transform.rotation * (Vector3)args["amount"] : Axes(from, 1, false);
				distance = Vector3.Distance(from, to);
			}
		}
		else if (type == "rotate")
		{
			from = Local ? transform.localEulerAngles : transform.eulerAngles;
			if (method == "by")
			{
				// Only the x, y and z keys are read, in full turns, so an "amount" vector given to
				// RotateBy is ignored here, unlike in iTween.
				to = Axes(Vector3.zero, 360, true);
				distance = to.magnitude;
			}
			else
			{
				to = args.ContainsKey("rotation") ? (Vector3)args["rotation"] : Axes(from, 1, false);
				for (int i = 0; i < 3; i++) to[i] = from[i] + (((to[i] - from[i] + 180) % 360) + 360) % 360 - 180;
				distance = Vector3.Distance(from, to);
			}
		}
		else if (type == "scale")
		{
			from = transform.localScale;
			to = method == "by" ? Vector3.Scale(from, (Vector3)args["amount"]) : args.ContainsKey("scale") ? (Vector3)args["scale"] : Axes(from, 1, false);
			distance = Vector3.Distance(from, to);
		}
		else if (type == "shake")
		{
			from = Local ? transform.localPosition : transform.position;
			to = (Vector3)args["amount"];
		}
		else if (type == "color")
		{
			colorsTo = Colors();
			colorsFrom = (Color[])colorsTo.Clone();
			for (int i = 0; i < colorsTo.Length; i++)
			{
				if (method == "from") colorsFrom[i] = (Color)args["color"];
				else if (method == "fadefrom") colorsFrom[i].a = Number(args, "alpha", 0);
				else { colorsFrom[i] = colorsTo[i]; colorsTo[i].a = Number(args, "alpha", 0); }
			}
			Paint(colorsFrom);
		}
		else
		{
			valueFrom = Number(args, "from", 0);
			valueTo = Number(args, "to", 0);
		}
		duration = args.ContainsKey("speed") ? distance / Number(args, "speed", 1) : Number(args, "time", 1);
	}

	Color[] Colors()
	{
		if (guiTexture != null) return new[] { guiTexture.color };
		if (guiText != null) return new[] { guiText.material.color };
		if (renderer == null) return new Color[0];
		Material[] ms = renderer.materials;
		Color[] cs = new Color[ms.Length];
		for (int i = 0; i < ms.Length; i++) cs[i] = ms[i].color;
		return cs;
	}

	void Paint(Color[] cs)
	{
		if (guiTexture != null) guiTexture.color = cs[0];
		else if (guiText != null) guiText.material.color = cs[0];
		else if (renderer != null) for (int i = 0; i < cs.Length; i++) renderer.materials[i].color = cs[i];
	}

	float Ease(float t)
	{
		// iTween also accepts the ease name as a string. Here the value is cast, so only an
		// EaseType value works, and the same holds for looptype.
		EaseType ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
		switch (ease)
		{
			case EaseType.linear: return t;
			case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1);
			case EaseType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
			case EaseType.easeOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
			default: return t < 0.5f ? 0.5f * (1 - (float)Math.Sqrt(1 - 4 * t * t)) : 0.5f * (1 + (float)Math.Sqrt(1 - (2 * t - 2) * (2 * t - 2)));
		}
	}

	void Apply(float t)
	{
		float e = Ease(t);
		if (type == "move")
		{
			Vector3 p = path == null ? from + (to - from) * e : Along(e);
			if (Local) transform.localPosition = p; else transform.position = p;
		}
		else if (type == "rotate" && method == "by")
		{
			Vector3 now = to * e;
			Vector3 step = now - applied;
			applied = now;
			if (Local) transform.Rotate(step);
			else transform.rotation = Quaternion.Euler(step) * transform.rotation;
		}
		else if (type == "rotate")
		{
			Vector3 r = from + (to - from) * e;
			if (Local) transform.localEulerAngles = r; else transform.eulerAngles = r;
		}
		else if (type == "scale") transform.localScale = from + (to - from) * e;
		else if (type == "shake")
		{
			Vector3 p = from;
			if (t < 1) p += new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z)) * (1 - t);
			if (Local) transform.localPosition = p; else transform.position = p;
		}
		else if (type == "color")
		{
			Color[] cs = new Color[colorsTo.Length];
			for (int i = 0; i < cs.Length; i++) cs[i] = Color.Lerp(colorsFrom[i], colorsTo[i], e);
			Paint(cs);
		}
		else if (args.ContainsKey("onupdate"))
		{
			// Only value tweens send onupdate here, and onstart is never sent. iTween sends
			// onupdate from every kind of tween and also supports onstart.
			GameObject receiver = args.ContainsKey("onupdatetarget") ? (GameObject)args["onupdatetarget"] : gameObject;
			receiver.SendMessage((string)args["onupdate"], valueFrom + (valueTo - valueFrom) * e, SendMessageOptions.DontRequireReceiver);
		}
	}

	Vector3 Along(float e)
	{
		float total = 0;
		for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
		float left = total * e;
		for (int i = 1; i < path.Length; i++)
		{
			float d = Vector3.Distance(path[i - 1], path[i]);
			if (left <= d && d > 0) return path[i - 1] + (path[i] - path[i - 1]) * (left / d);
			left -= d;
		}
		return path[path.Length - 1];
	}

	public virtual void Update()
	{
		if (stopped) return;
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (!begun) Begin();
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		Apply(t);
		if (t < 1) return;
		if (args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.loop)
		{
			elapsed -= duration;
			applied = Vector3.zero;
			return;
		}
		Dispose();
		if (args.ContainsKey("oncomplete"))
		{
			GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}
}
