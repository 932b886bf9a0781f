// Stand-in for the cInput plug-in (custom key bindings): actions bound to up to two keys, axes built from two actions,
// read from the engine's Input. Bindings are kept in PlayerPrefs, as the plug-in keeps them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Keys
{
	public const string A = "A", D = "D", N = "N", P = "P", R = "R", S = "S", W = "W", Z = "Z";
	public const string Space = "Space", Escape = "Escape", LeftShift = "LeftShift", RightShift = "RightShift";
	public const string UpArrow = "UpArrow", DownArrow = "DownArrow", LeftArrow = "LeftArrow", RightArrow = "RightArrow";
	public const string Mouse0 = "Mouse0", Mouse1 = "Mouse1", Mouse2 = "Mouse2";
	public const string MouseLeft = "Mouse Left", MouseRight = "Mouse Right", MouseUp = "Mouse Up", MouseDown = "Mouse Down";
	public const string JoystickButton0 = "JoystickButton0", JoystickButton5 = "JoystickButton5", JoystickButton6 = "JoystickButton6";
	public const string JoystickButton10 = "JoystickButton10", JoystickButton14 = "JoystickButton14", JoystickButton16 = "JoystickButton16";
	public const string Joy1Axis1Negative = "Joy1 Axis 1-", Joy1Axis1Positive = "Joy1 Axis 1+";
	public const string Joy1Axis2Negative = "Joy1 Axis 2-", Joy1Axis2Positive = "Joy1 Axis 2+";
	public const string Joy1Axis3Negative = "Joy1 Axis 3-", Joy1Axis3Positive = "Joy1 Axis 3+";
	public const string Joy1Axis4Negative = "Joy1 Axis 4-", Joy1Axis4Positive = "Joy1 Axis 4+";
	public const string Joy1Axis5Negative = "Joy1 Axis 5-", Joy1Axis5Positive = "Joy1 Axis 5+";
}

public static class cInput
{
	static bool menuShowing;
	static Dictionary<string, float> rest = new Dictionary<string, float>();
	public static GUISkin cSkin;

	public static void SetKey(string action, string primary) { SetKey(action, primary, ""); }
	public static void SetKey(string action, string primary, string secondary) { PlayerPrefs.SetString("cInput_key_" + action, primary + "|" + secondary); }
	public static void SetAxis(string axis, string negative, string positive) { PlayerPrefs.SetString("cInput_axis_" + axis, negative + "|" + positive); }
	public static bool IsKeyDefined(string action) { return PlayerPrefs.HasKey("cInput_key_" + action); }
	public static bool IsAxisDefined(string axis) { return PlayerPrefs.HasKey("cInput_axis_" + axis); }

	// Takes the joystick axes' resting values, so that a stick at rest reads 0.
	public static void Calibrate()
	{
		rest.Clear();
		for (int i = 1; i <= 5; i++) rest["Joy1 Axis " + i] = Input.GetAxisRaw("Joy1 Axis " + i);
	}

	static string[] Bound(string prefix, string name) { return PlayerPrefs.GetString(prefix + name).Split('|'); }

	// How far one key is pressed: 0 or 1 for a button, the travel in its direction for an axis key.
	static float Value(string key, bool down)
	{
		if (key == "") return 0;
		string axis = key.StartsWith("Mouse ") ? (key == Keys.MouseLeft || key == Keys.MouseRight ? "Mouse X" : "Mouse Y") : key.StartsWith("Joy1 Axis ") ? key.Substring(0, key.Length - 1) : null;
		if (axis == null)
		{
			KeyCode code = (KeyCode)Enum.Parse(typeof(KeyCode), key);
			return (down ? Input.GetKeyDown(code) : Input.GetKey(code)) ? 1 : 0;
		}
		float r;
		float v = Input.GetAxisRaw(axis) - (rest.TryGetValue(axis, out r) ? r : 0);
		bool negative = key.EndsWith("-") || key == Keys.MouseLeft || key == Keys.MouseDown;
		return Math.Max(0, negative ? -v : v);
	}

	public static bool GetKey(string action)
	{
		foreach (string key in Bound("cInput_key_", action)) if (Value(key, false) > 0) return true;
		return false;
	}

	public static bool GetKeyDown(string action)
	{
		foreach (string key in Bound("cInput_key_", action)) if (Value(key, true) > 0) return true;
		return false;
	}

	static float Strength(string action)
	{
		float v = 0;
		foreach (string key in Bound("cInput_key_", action)) v = Math.Max(v, Value(key, false));
		return v;
	}

	public static float GetAxis(string axis)
	{
		string[] pair = Bound("cInput_axis_", axis);
		return pair.Length < 2 ? 0 : Strength(pair[1]) - Strength(pair[0]);
	}

	public static bool ShowMenu() { return menuShowing; }
	/// <summary>
	/// In the plug-in, turning this on draws its key-binding menu. Here it only stores the flag
	/// that ShowMenu() returns.
	/// </summary>
	public static void ShowMenu(bool state) { menuShowing = state; }
}
