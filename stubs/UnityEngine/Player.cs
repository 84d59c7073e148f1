// Stand-in for the Unity player: the scene, the frame loop (Awake, Start, FixedUpdate and physics,
// Update, LateUpdate, OnGUI), level loading through the host, the screen
// transcript, and the linking of "__Internal" to the native stand-in. Time advances by a fixed
// frame time so that runs repeat exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 1f / 30f;

		/// <summary>Set by the host: builds the scene of the given name into the empty scene.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Where the transcript goes (stdout by default).</summary>
		public static TextWriter Output = Console.Out;

		private static List<GameObject> s_Objects = new List<GameObject>();
		private static List<MonoBehaviour> s_ToStart = new List<MonoBehaviour>();
		private static string s_LevelToLoad;
		private static List<Component> s_Loading;
		private static List<string> s_Screen = new List<string>();
		private static string s_LastScreen = "";
		private static HashSet<Assembly> s_Linked = new HashSet<Assembly>();
		private static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();


		internal static void Register(GameObject _go) { s_Objects.Add(_go); }
		internal static GameObject[] SceneObjects() { return s_Objects.ToArray(); }

		/// <summary>Loads the named scene now: the host builds it.</summary>
		public static void Start(string _scene)
		{
			foreach (GameObject go in SceneObjects()) DestroyNow(go);
			s_Objects.Clear(); s_ToStart.Clear();
			s_LevelToLoad = null; s_LastScreen = "";
			Physics.Reset();
			Time.s_Time = 0; Time.s_FixedTime = 0; Time.s_FrameCount = 0;
			Random.s_Generator = new System.Random(1);
			// The native stand-in reads the settings with getenv: hand it those set in this process.
			foreach (DictionaryEntry e in Environment.GetEnvironmentVariables())
				if (((string)e.Key).StartsWith("SNOWBOARDER_")) setenv((string)e.Key, (string)e.Value, 1);
			Build(_scene);
		}

		[DllImport("libc")] private static extern int setenv(string _name, string _value, int _overwrite);

		/// <summary>As a scene file is read: every object is in place with its values before the first Awake.</summary>
		private static void Build(string _scene)
		{
			s_Loading = new List<Component>();
			SceneBuilder(_scene);
			List<Component> loaded = s_Loading;
			s_Loading = null;
			foreach (Component c in loaded) if (!c.m_Destroyed) Wake(c);
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			Time.s_FrameCount++;
			Time.s_Time += FrameTime;
			Input.BeginFrame();
			StartPending();
			while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-6f)
			{
				Time.s_FixedTime += Time.fixedDeltaTime;
				Time.s_InFixed = true;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.s_InFixed = false;
			}
			Broadcast("Update");
			Broadcast("LateUpdate");
			s_Screen.Clear();
			foreach (GameObject go in SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components.ToArray())
						if (c is IScreenElement && (!(c is Behaviour) || ((Behaviour)c).enabled) && !c.m_Destroyed) ((IScreenElement)c).Draw();
			Broadcast("OnGUI");
			string screen = string.Join("\n", s_Screen);
			if (screen != s_LastScreen)
			{
				Output.WriteLine(string.Format("--- frame {0} ({1:F2} s)", Time.frameCount, Time.time));
				if (screen.Length > 0) Output.WriteLine(screen);
				s_LastScreen = screen;
			}
			if (s_LevelToLoad != null) LoadPendingLevel();
		}

		/// <summary>What is on screen now, as the transcript printed it (for the host's waits).</summary>
		public static string ScreenText { get { return s_LastScreen; } }
		/// <summary>A line of what is on screen this frame.</summary>
		public static void Show(string _line) { s_Screen.Add(_line); }
		/// <summary>Something heard or played (sounds, animations, vibration): printed at once.</summary>
		public static void Event(string _line) { Output.WriteLine("  * " + _line); }

		internal static void RequestLevel(string _name) { s_LevelToLoad = _name; }

		private static void LoadPendingLevel()
		{
			string name = s_LevelToLoad;
			s_LevelToLoad = null;
			Output.WriteLine("=== loading scene " + name);
			foreach (GameObject go in SceneObjects())
				DestroyNow(go);
			s_Objects.RemoveAll(o => o.m_Destroyed);
			Physics.Reset();
			Build(name);
		}

		private static void Broadcast(string _message)
		{
			foreach (GameObject go in SceneObjects())
				if (!go.m_Destroyed && go.activeInHierarchy)
					foreach (Component c in go.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb == null || !mb.enabled || !mb.m_Started || !go.activeInHierarchy || mb.m_Destroyed) continue;
						GUI.color = Color.white;	// each OnGUI starts with the GUI's state anew, as in Unity
						Call(mb, _message, null);
					}
		}

		private static void StartPending()
		{
			while (s_ToStart.Count > 0)
			{
				MonoBehaviour[] list = s_ToStart.ToArray();
				s_ToStart.Clear();
				foreach (MonoBehaviour mb in list)
				{
					if (mb.m_Destroyed || mb.m_Started) continue;
					if (!mb.enabled || !mb.gameObject.activeInHierarchy) continue;
					mb.m_Started = true;
					Call(mb, "Start", null);
				}
			}
		}

		internal static void Wake(Component _c)
		{
			Link(_c.GetType().Assembly);
			if (s_Loading != null) { s_Loading.Add(_c); return; }
			MonoBehaviour mb = _c as MonoBehaviour;
			if (mb == null || mb.m_GameObject.m_IsPrefab || !mb.gameObject.activeInHierarchy) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, "Awake", null);
			}
			if (mb.enabled && !mb.m_Started) s_ToStart.Add(mb);
		}

		internal static void WakeHierarchy(GameObject _go)
		{
			if (!_go.activeInHierarchy) return;
			foreach (Component c in _go.m_Components.ToArray()) Wake(c);
			foreach (Transform child in _go.transform) WakeHierarchy(child.gameObject);
		}

		/// <summary>Calls the named method of the component, public or not, with or without its argument.</summary>
		internal static bool Call(Component _c, string _method, object _value)
		{
			MethodInfo m = Find(_c.GetType(), _method);
			if (m == null) return false;
			try { m.Invoke(_c, m.GetParameters().Length == 0 ? null : new object[] { _value }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		private static MethodInfo Find(Type _type, string _method)
		{
			string key = _type.FullName + "." + _method;
			MethodInfo m;
			if (s_Methods.TryGetValue(key, out m)) return m;
			for (Type t = _type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == _method && candidate.GetParameters().Length <= 1) { m = candidate; break; }
			s_Methods[key] = m;
			return m;
		}

		private static void DestroyNow(Object _o)
		{
			if (_o.m_Destroyed) return;
			GameObject go = (GameObject)_o;
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.m_Children.Remove(go.transform);
			foreach (Component c in go.m_Components) c.m_Destroyed = true;
			go.m_Destroyed = true;
		}

		/// <summary>Clones an object with its children and components, then wakes the clone.</summary>
		internal static Object Instantiate(Object _original, Vector3? _position, Quaternion? _rotation)
		{
			GameObject source = _original is Component ? ((Component)_original).gameObject : (GameObject)_original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = Clone(source, map);
			foreach (object o in map.Values)
				if (o is Component) Remap((Component)o, map);
			clone.transform.parent = null;
			if (_position.HasValue) clone.transform.position = _position.Value;
			if (_rotation.HasValue) clone.transform.rotation = _rotation.Value;
			WakeHierarchy(clone);
			return (Object)map[_original];
		}

		private static GameObject Clone(GameObject _source, Dictionary<object, object> _map)
		{
			GameObject go = new GameObject(_source.name + "(Clone)");
			go.tag = _source.tag;
			go.layer = _source.layer;
			go.active = _source.active;
			_map[_source] = go;
			go.m_Components.Clear();
			foreach (Component c in _source.m_Components)
			{
				Component copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				copy.m_GameObject = go;
				if (copy is MonoBehaviour) { ((MonoBehaviour)copy).m_Awoken = false; ((MonoBehaviour)copy).m_Started = false; }
				if (copy is Transform) ((Transform)copy).m_Children = new List<Transform>();
				go.m_Components.Add(copy);
				_map[c] = copy;
			}
			foreach (Transform child in _source.transform)
			{
				go.transform.m_Children.Add(Clone(child.gameObject, _map).transform);
			}
			return go;
		}

		private static void Remap(Component _c, Dictionary<object, object> _map)
		{
			for (Type t = _c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "m_GameObject") continue;
					object v = f.GetValue(_c);
					object mapped;
					if (v != null && _map.TryGetValue(v, out mapped)) f.SetValue(_c, mapped);
					else if (f.Name == "m_Parent" && v != null) f.SetValue(_c, null);
				}
		}

		/// <summary>Links the "__Internal" imports of an assembly to the native stand-in.</summary>
		private static void Link(Assembly _assembly)
		{
			if (!s_Linked.Add(_assembly) || _assembly == typeof(Player).Assembly) return;
			NativeLibrary.SetDllImportResolver(_assembly, (name, asm, path) =>
			{
				if (name != "__Internal") return IntPtr.Zero;
				string dir = Path.GetDirectoryName(typeof(Player).Assembly.Location);
				return NativeLibrary.Load(Path.Combine(dir, "libsnowboarder_native.so"));
			});
		}
	}
}
