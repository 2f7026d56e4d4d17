// Stand-in for the Unity player: the frame loop that calls the scripts, with Time, Input, Random
// and Application. The host (the example, the tests) builds a scene with new GameObject and
// AddComponent, then calls Engine.Step or Engine.Run.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
		internal static float time;
		internal static KeyCode? keyUp;
		static readonly Dictionary<(System.Type, string, int), MethodInfo> methods = new Dictionary<(System.Type, string, int), MethodInfo>();

		/// <summary>Runs one frame of the given length: Awake and OnEnable, every pending Start, Update, due Invokes, rigidbodies, LateUpdate, then the frame's Destroys.</summary>
		public static void Step(float seconds = 1 / 30f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (GameObject go in objects.ToArray()) go.Refresh();
			Behaviour[] pending;
			while ((pending = Live().Where(b => !b.started).ToArray()).Length > 0)
			{
				foreach (Behaviour behaviour in pending)
				{
					behaviour.started = true;
					behaviour.Message("Start");
				}
			}
			foreach (Behaviour behaviour in Live()) if (behaviour.isLive && behaviour.started) behaviour.Message("Update");
			foreach (var invoke in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToArray())
			{
				invokes.Remove(invoke);
				if (invoke.target) invoke.target.Message(invoke.method);
			}
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) body.Move(Time.deltaTime);
			foreach (Behaviour behaviour in Live()) if (behaviour.isLive && behaviour.started) behaviour.Message("LateUpdate");
			foreach (var destroy in destroys.Where(d => d.due <= time).ToArray())
			{
				destroys.Remove(destroy);
				if (destroy.target is GameObject) ((GameObject)destroy.target).Kill();
				else if (destroy.target) Kill((Component)destroy.target);
			}
			keyUp = null;
		}

		/// <summary>Runs frames of 1/30 s for the given seconds of real (unscaled) time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)System.Math.Round(seconds * 30); i > 0; i--) Step();
		}

		/// <summary>Input.GetKeyUp answers true for this key during the next frame.</summary>
		public static void Press(KeyCode key) { keyUp = key; }

		/// <summary>Removes every object of the scene, with its pending Invokes and Destroys.</summary>
		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) go.Kill();
			invokes.Clear();
			destroys.Clear();
		}

		static Behaviour[] Live()
		{
			return objects.ToArray().SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.isLive).ToArray();
		}

		static void Kill(Component component)
		{
			component.gameObject.components.Remove(component);
			component.destroyed = true;
		}

		internal static MethodInfo FindMethod(System.Type type, string name, int parameters)
		{
			MethodInfo method;
			if (methods.TryGetValue((type, name, parameters), out method)) return method;
			for (System.Type t = type; t != null && method == null; t = t.BaseType)
			{
				method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			}
			return methods[(type, name, parameters)] = method;
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) { return Engine.keyUp == key; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float value { get { return (float)random.NextDouble(); } }
		public static float Range(float min, float max) { return min + value * (max - min); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		/// <summary>Records the level's name and clears the scene; the host builds the level.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.Clear();
		}
	}
}
