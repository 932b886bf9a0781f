// Stand-in for the Unity engine's services: Time, Input, PlayerPrefs, Application, Screen, RenderSettings, Debug, SystemInfo, GUI, GUILayout, Event, yield instructions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	/// <summary>
	/// Values here count from zero in declaration order, unlike Unity's KeyCode numbers (Space is
	/// 32 there), so casting integers to or from KeyCode gives other keys than in Unity.
	/// </summary>
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete, Insert, Home, End, PageUp, PageDown,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		BackQuote, Minus, Equals, Comma, Period, Slash, Semicolon, Quote, LeftBracket, RightBracket, Backslash,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
		JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
		JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17,
		JoystickButton18, JoystickButton19
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, LinuxPlayer }
	public enum EventType { MouseDown, MouseUp, KeyDown, KeyUp, Repaint, Layout }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction { internal bool done; }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress is only 0 or 1 in this stub, following isDone; Unity reports intermediate
		/// progress during a load.
		/// </summary>
		public float progress { get { return isDone ? 1 : 0; } }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; internal set; }
		public static float time { get { return (float)Host.clock; } }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static HashSet<string> buttonsHeld = new HashSet<string>(), buttonsDown = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool anyKey { get { return held.Count > 0 || buttonsHeld.Count > 0; } }
		public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }
		public static float GetAxisRaw(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		/// <summary>
		/// Returns the raw value; Unity smooths keyboard axes by their sensitivity and gravity.
		/// </summary>
		public static float GetAxis(string name) { return GetAxisRaw(name); }

		public static void ResetInputAxes()
		{
			down.Clear();
			buttonsDown.Clear();
			axes.Clear();
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		// The file is named by the PLAYERPREFS_FILE environment setting.
		public static string path
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				return string.IsNullOrEmpty(p) ? Path.Combine(Path.GetTempPath(), "Program.playerprefs") : p;
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == path) return values;
				values = new Dictionary<string, object>();
				loadedFrom = path;
				if (File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string v = Uri.UnescapeDataString(p[2]);
						values[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[1] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
					}
				}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + type + "\t" + Uri.EscapeDataString(System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, lines);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Fixed to LinuxPlayer here; Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Host.levels.Count) LoadLevel(Host.levels[index]);
			else Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return Host.pendingLoad = new AsyncOperation();
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return Host.pendingLoad = new AsyncOperation();
		}

		public static void Quit() { Host.quit = true; }

		// Writes a blank PNG the size of the screen.
		public static void CaptureScreenshot(string filename)
		{
			int w = Screen.width, h = Screen.height;
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + w * 3];
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			using (FileStream f = File.Create(filename))
			{
				f.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				byte[] header = new byte[13];
				BigEndian(header, 0, (uint)w);
				BigEndian(header, 4, (uint)h);
				header[8] = 8;
				header[9] = 2;
				Chunk(f, "IHDR", header);
				Chunk(f, "IDAT", raw.ToArray());
				Chunk(f, "IEND", new byte[0]);
			}
		}

		static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] buffer = new byte[12 + data.Length];
			BigEndian(buffer, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) buffer[4 + i] = (byte)type[i];
			Array.Copy(data, 0, buffer, 8, data.Length);
			uint crc = 0xffffffff;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= buffer[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(buffer, 8 + data.Length, crc ^ 0xffffffff);
			s.Write(buffer, 0, buffer.Length);
		}
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static bool fullScreen, showCursor = true, lockCursor;

		public static Resolution[] resolutions
		{
			get
			{
				// A fixed list here; Unity lists the modes the monitor supports.
				return new[] {
					new Resolution { width = 800, height = 600, refreshRate = 60 },
					new Resolution { width = 1024, height = 768, refreshRate = 60 },
					new Resolution { width = 1280, height = 720, refreshRate = 60 },
					new Resolution { width = 1920, height = 1080, refreshRate = 60 } };
			}
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class RenderSettings { public static float fogDensity = 0.01f; }

	public static class SystemInfo { public static string deviceName { get { return Host.deviceName; } } }

	public static class Debug
	{
		public static void Log(object message) { Host.log.Add(System.Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	public sealed class Event
	{
		public static Event current { get; internal set; }
		public EventType type;
		public KeyCode keyCode;
		public char character;
	}

	public sealed class GUILayoutOption { internal float value; }

	public static class GUI
	{
		public static GUISkin skin;
		public static void Box(Rect position, string text) { Host.gui.Add("Box " + text); }
		public static void DrawTexture(Rect position, Texture image) { Host.gui.Add("Texture " + position); }
		/// <summary>
		/// Both calls do nothing in this stub; in Unity, FocusControl gives keyboard focus to the
		/// control named by SetNextControlName.
		/// </summary>
		public static void SetNextControlName(string name) { }
		public static void FocusControl(string name) { }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { value = height }; }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		/// <summary>
		/// Returns the position unchanged; Unity returns it moved by the user's scrolling.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Label(string text, params GUILayoutOption[] options) { Host.gui.Add("Label " + text); }

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			Event e = Event.current;
			if (e != null && e.type == EventType.KeyDown && e.character != '\0')
				text = e.character == '\b' ? (text.Length > 0 ? text.Substring(0, text.Length - 1) : text) : text + e.character;
			Host.gui.Add("TextField " + text);
			return text;
		}
	}
}
