// Stand-in for the Unity engine's services: Time, Input (set by the host each frame), Screen,
// Application (data folder, LoadLevel through the host), PlayerPrefs (a file in the data folder)
// and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static float s_Time, s_FixedTime;
		internal static int s_FrameCount;
		internal static bool s_InFixed;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get { return s_InFixed ? s_FixedTime : s_Time; } }
		public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : Player.FrameTime; } }
		public static int frameCount { get { return s_FrameCount; } }
	}

	/// <summary>
	/// Only these keys exist, numbered in order from 0, unlike Unity's KeyCode values (Backspace is
	/// 8 there and A is 97).
	/// </summary>
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		LeftShift, RightShift, LeftControl, RightControl, Menu
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Input as the host holds it for this frame: keys, acceleration, one touch, GUI clicks.</summary>
	public static class Input
	{
		private static HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Now = new HashSet<KeyCode>(), s_Before = new HashSet<KeyCode>();
		private static Vector2? s_HeldTouch, s_Touch, s_PreviousTouch;
		private static List<Touch> s_Touches = new List<Touch>();
		internal static HashSet<string> s_Clicks = new HashSet<string>();
		private static HashSet<string> s_HeldClicks = new HashSet<string>();
		public static Vector3 acceleration;
		private static Vector3 s_HeldAcceleration = new Vector3(0, -1, 0);

		/// <summary>Called by the host: what is held for the next frames.</summary>
		public static void Set(IEnumerable<KeyCode> _keys, Vector3? _acceleration, Vector2? _touch, IEnumerable<string> _clicks)
		{
			s_Held = new HashSet<KeyCode>(_keys);
			s_HeldAcceleration = _acceleration ?? new Vector3(0, -1, 0);
			s_HeldTouch = _touch;
			s_HeldClicks = new HashSet<string>(_clicks);
		}

		internal static void BeginFrame()
		{
			s_Before = s_Now;
			s_Now = new HashSet<KeyCode>(s_Held);
			acceleration = s_HeldAcceleration;
			s_Clicks = s_HeldClicks;
			s_HeldClicks = new HashSet<string>();
			s_PreviousTouch = s_Touch;
			s_Touch = s_HeldTouch;
			s_Touches.Clear();
			if (s_Touch.HasValue)
			{
				Vector2 delta = s_PreviousTouch.HasValue ? s_Touch.Value - s_PreviousTouch.Value : Vector2.zero;
				TouchPhase phase = !s_PreviousTouch.HasValue ? TouchPhase.Began : (delta.magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary);
				s_Touches.Add(new Touch { position = s_Touch.Value, deltaPosition = delta, phase = phase });
			}
			else if (s_PreviousTouch.HasValue)
				s_Touches.Add(new Touch { position = s_PreviousTouch.Value, phase = TouchPhase.Ended });
		}

		public static bool GetKey(KeyCode _key) { return s_Now.Contains(_key); }
		public static bool GetKeyDown(KeyCode _key) { return s_Now.Contains(_key) && !s_Before.Contains(_key); }
		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch GetTouch(int _index) { return s_Touches[_index]; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 320 in this stub; Unity reports the real screen's size.
		/// </summary>
		public static int width = 480;
		public static int height = 320;
	}

	public static class Application
	{
		/// <summary>
		/// Read from SNOWBOARDER_DATA, or else a snowboarder-data folder in the temp directory,
		/// created if missing. Unity gives a fixed per-platform path.
		/// </summary>
		public static string persistentDataPath { get { return Folder("SNOWBOARDER_DATA", "snowboarder-data"); } }

		/// <summary>The scene is left at the end of this frame and the host builds the named one.</summary>
		public static void LoadLevel(string _name) { Player.RequestLevel(_name); }

		internal static string Folder(string _setting, string _default)
		{
			string path = Environment.GetEnvironmentVariable(_setting);
			if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), _default);
			Directory.CreateDirectory(path);
			return path;
		}
	}

	/// <summary>Kept in PlayerPrefs.txt in the data folder, a key and its value a line.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> s_Values;
		private static string s_Path;

		private static Dictionary<string, string> Values()
		{
			string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (s_Values != null && s_Path == path) return s_Values;
			s_Path = path;
			s_Values = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) s_Values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return s_Values;
		}

		/// <summary>
		/// Each Set rewrites the whole file at once, where Unity writes on Save or on quit.
		/// </summary>
		private static void Set(string _key, string _value)
		{
			Values()[_key] = _value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in s_Values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(s_Path, lines);
		}

		public static void SetInt(string _key, int _value) { Set(_key, _value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string _key, float _value) { Set(_key, _value.ToString("R", CultureInfo.InvariantCulture)); }
		public static int GetInt(string _key) { return GetInt(_key, 0); }
		public static int GetInt(string _key, int _default)
		{
			string v;
			int i;
			return Values().TryGetValue(_key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : _default;
		}
		public static float GetFloat(string _key, float _default)
		{
			string v;
			float f;
			return Values().TryGetValue(_key, out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : _default;
		}
	}

	public static class Debug
	{
		public static void LogError(object _message) { Console.Error.WriteLine("error: " + _message); }
		public static void LogException(Exception _e) { Console.Error.WriteLine("exception: " + _e); }
	}
}
