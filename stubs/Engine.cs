// Stand-in for Unity's engine (UnityEngine): the player loop, scenes, time, screen, preferences and log.
// Engine is the part the host program drives: it registers scene builders, runs frames and reads Output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		// What happened, line by line (loads, logs, errors, URLs, quit), for the host to print.
		public static readonly List<string> Output = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static bool building;
		internal static int? pendingLevel;
		public static IEnumerable<GameObject> Objects => objects;

		public static void Reset()
		{
			AudioListener.volume = 1;
			Output.Clear(); objects.Clear(); coroutines.Clear(); scenes.Clear();
			PlayerPrefs.values.Clear();
			Input.Reset();
			Time.timeScale = 1; Time.deltaTime = 0;
			Screen.width = 1280; Screen.height = 800;
			Application.loadedLevel = -1; pendingLevel = null;
			GUI.drawn.Clear();
		}

		public static void AddScene(string name, Action build) => scenes.Add(new KeyValuePair<string, Action>(name, build));

		internal static int SceneIndex(string name) => scenes.FindIndex(s => s.Key == name);

		public static void Load(string name)
		{
			Application.LoadLevel(name);
			if (pendingLevel != null) LoadNow(pendingLevel.Value);
		}

		// Replaces every object with the scene's, then wakes them, as a level load does.
		public static void LoadNow(int index)
		{
			pendingLevel = null;
			objects.Clear(); coroutines.Clear();
			Application.loadedLevel = index;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (var o in objects.ToList()) o.Wake();
			Output.Add("loaded " + scenes[index].Key);
		}

		public static GameObject Prefab(string name) => new GameObject(name, false);

		// One frame: Start for new scripts, FixedUpdate, Update, coroutines, LateUpdate, OnGUI; then a pending load.
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Input.BeginFrame();
			for (var fresh = Live().Where(b => !b.started).ToList(); fresh.Count > 0; fresh = Live().Where(b => !b.started).ToList())
				foreach (var b in fresh) { b.started = true; Call(b, "Start"); }
			if (Time.timeScale > 0) CallAll("FixedUpdate");
			CallAll("Update");
			foreach (var c in coroutines.ToList())
				if (c.owner.gameObject.activeInHierarchy && !c.Step()) coroutines.Remove(c);
			CallAll("LateUpdate");
			// A click is an event of its own, as in Unity: one OnGUI pass for it, then the recorded repaint pass.
			if (Input.click != null) GuiPass(EventType.MouseDown);
			Input.click = null;
			GuiPass(EventType.Repaint);
			Input.EndFrame();
			if (pendingLevel != null) LoadNow(pendingLevel.Value);
		}

		static void GuiPass(EventType type)
		{
			Event.current.type = type;
			GUI.drawn.Clear();
			CallAll("OnGUI");
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Frame();
		}

		static bool IsLive(MonoBehaviour b) => b.gameObject.activeInHierarchy;
		static List<MonoBehaviour> Live() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(IsLive).ToList();

		// Each started script of an active object, in scene order; GUI.matrix is identity at the start of each.
		static void CallAll(string method)
		{
			foreach (var b in Live())
				if (b.started && IsLive(b))
				{
					GUI.matrix = Matrix4x4.identity;
					Call(b, method);
				}
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (!methods.TryGetValue(key, out var found)) methods[key] = found = Lookup(type, name, parameters);
			return found;
		}

		static MethodInfo Lookup(Type type, string name, int parameters)
		{
			for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				if (m != null) return m;
			}
			return null;
		}

		// Calls a script's method by name; a throw is logged and the caller goes on. False if it has no such method.
		internal static bool Call(Component c, string name, params object[] args)
		{
			if (!(c is MonoBehaviour b)) return false;
			var m = Method(c.GetType(), name, args.Length);
			if (m == null) return false;
			try
			{
				if (m.Invoke(c, args) is System.Collections.IEnumerator routine) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(c.GetType().Name + "." + name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		// Trigger and collision calls come from the host, to the scripts of an active object only;
		// none reaches a script while Time.timeScale is 0, since physics does not step then.
		public static void TriggerEnter(GameObject target, Collider other) => Message(target, "OnTriggerEnter", other);
		public static void CollisionEnter(GameObject target, Collision collision) => Message(target, "OnCollisionEnter", collision);

		static void Message(GameObject target, string method, object argument)
		{
			if (target.activeInHierarchy && Time.timeScale > 0)
				foreach (var c in target.components.ToList()) Call(c, method, argument);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;

		public static void LoadLevel(int index) => Engine.pendingLevel = index;

		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the build settings");
			else Engine.pendingLevel = index;
		}

		public static void OpenURL(string url) => Engine.Output.Add("url: " + url);
		public static void Quit() => Engine.Output.Add("quit");
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
		public static int sleepTimeout;
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
		public static IEnumerable<KeyValuePair<string, int>> All => values;
		public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Output.Add("log: " + message);
		public static void LogError(object message) => Engine.Output.Add("error: " + message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
