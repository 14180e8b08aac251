// Stand-in for the Unity engine: the frame loop, scenes, time, and the small static services
// (application, screen, input, random numbers, log, player settings, the immediate-mode GUI).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The stand-in's own calls for the host: scenes in build order, presses of GUI buttons, and a
	/// run of frames at 60 per second.
	/// </summary>
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float due;
			public WWW www;
		}

		internal static List<Component> asleep = new List<Component>();
		internal static HashSet<string> pressed = new HashSet<string>();
		static HashSet<Component> started = new HashSet<Component>(ReferenceEqualityComparer.Instance);
		static List<Routine> routines = new List<Routine>();
		static List<string> sceneNames = new List<string>();
		static List<Action> sceneBuilders = new List<Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame, fixedSteps, pendingScene = -1;
		static bool pendingAdditive;

		/// <summary>
		/// Called after each frame, for the host to read the screen.
		/// </summary>
		public static Action Frame;
		public static bool quit;

		/// <summary>
		/// Destroys every object and forgets the scenes, settings, time and presses.
		/// </summary>
		public static void Boot ()
		{
			GameObject.all.ToList().ForEach(Object.Destroy);
			asleep.Clear();
			started.Clear();
			routines.Clear();
			sceneNames.Clear();
			sceneBuilders.Clear();
			pressed.Clear();
			PlayerPrefs.values.Clear();
			frame = fixedSteps = 0;
			pendingScene = -1;
			quit = false;
			Frame = null;
			Time.time = 0;
		}

		public static void AddScene (string name, Action build)
		{
			sceneNames.Add(name);
			sceneBuilders.Add(build);
		}

		public static void Press (string buttonText)
		{
			pressed.Add(buttonText);
		}

		internal static void Load (object scene, bool additive)
		{
			pendingScene = scene is int index ? index : sceneNames.IndexOf((string)scene);
			pendingAdditive = additive;
		}

		/// <summary>
		/// Runs frames for that long, or until the application quits.
		/// </summary>
		public static void Run (float seconds)
		{
			for (int n = (int)Math.Round(seconds * 60); n > 0 && !quit; n--)
			{
				Time.time = ++frame / 60f;
				foreach (Component c in asleep.ToList())
				{
					if (!c || c.gameObject.activeInHierarchy)
					{
						asleep.Remove(c);
						Call(c, "Awake");
					}
				}
				Send("Start");
				Time.deltaTime = 0.02f;
				while ((fixedSteps + 1) * 0.02f <= Time.time + 1e-4f)
				{
					fixedSteps++;
					Send("FixedUpdate");
					Rigidbody2D.Step(0.02f);
				}
				Time.deltaTime = 1 / 60f;
				Send("Update");
				foreach (Routine r in routines.ToList())
				{
					if (r.frame < frame && Time.time + 1e-4f >= r.due && (r.www == null || r.www.isDone))
					{
						routines.Remove(r);
						Advance(r);
					}
				}
				Send("OnGUI");
				if (pendingScene >= 0)
				{
					int scene = pendingScene;
					pendingScene = -1;
					if (!pendingAdditive)
					{
						foreach (GameObject g in GameObject.all.ToList())
							if (!g.kept && g.transform.parent == null)
								Object.Destroy(g);
						Application.loadedLevelName = sceneNames[scene];
					}
					sceneBuilders[scene]();
				}
				if (Frame != null)
					Frame();
			}
		}

		/// <summary>
		/// Start goes once to each script not started yet; the other messages only to started ones.
		/// </summary>
		static void Send (string method)
		{
			foreach (MonoBehaviour m in GameObject.all.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>())
				if (m && m.enabled && m.gameObject.activeInHierarchy && !asleep.Contains(m) && (method == "Start" ? started.Add(m) : started.Contains(m)))
					Call(m, method);
		}

		internal static void Call (Component c, string method, object value = null)
		{
			MethodInfo m;
			if (!methods.TryGetValue((c.GetType(), method), out m))
				methods[(c.GetType(), method)] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (c && m != null)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator steps)
		{
			Advance(new Routine { owner = owner, steps = steps });
		}

		static void Advance (Routine r)
		{
			if (!r.owner || !r.steps.MoveNext())
				return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frame;
			r.due = Time.time + (wait != null ? wait.seconds : 0);
			r.www = r.steps.Current as WWW;
			routines.Add(r);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name)
		{
			Engine.Load(name, false);
		}

		public static void LoadLevel (int index)
		{
			Engine.Load(index, false);
		}

		public static void LoadLevelAdditive (string name)
		{
			Engine.Load(name, true);
		}

		public static void Quit ()
		{
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 1 / 60f;
	}

	public static class Screen
	{
		public const int width = 1280;
		public const int height = 720;
	}

	/// <summary>
	/// There is no keyboard here.
	/// </summary>
	public static class Input
	{
		public static bool GetKey (string name)
		{
			return false;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range (int min, int max)
		{
			return generator.Next(min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Kept for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, float> values = new Dictionary<string, float>();

		public static float GetFloat (string key, float defaultValue)
		{
			float value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetFloat (string key, float value)
		{
			values[key] = value;
		}
	}

	public static class GUI
	{
		public static Color color;

		/// <summary>
		/// True once after the host pressed a button of that text.
		/// </summary>
		public static bool Button (Rect position, string text)
		{
			return Engine.pressed.Remove(text);
		}
	}
}
