// The engine's own side of the Unity stand-in, which the start and the tests drive: scenes built by
// name, the frame loop with its messages and coroutines, scene loading, and the host's keys and taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// One thing that a frame drew: an "image", a "button" (by texture name) or a "label" (by text).
	public record Drawing(string Kind, string Name, Rect Rect);

	public static class Engine {
		// Each frame is this much scaled time.
		public const float FrameTime = 0.02f;
		public static readonly List<Drawing> Drawn = new List<Drawing>();
		public static string Scene { get; private set; }
		// False from a scene's load until a frame has drawn it.
		public static bool SceneDrawn { get; private set; }
		public static bool Quitted { get; internal set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		internal static (float, float)? tap;
		internal static string pendingScene;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		// Scaled time in microseconds.
		static long now;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public long due;
		}

		public static void Register(string name, Action build)
		{
			scenes[name] = build;
		}

		// A new run of the game: every object goes, kept ones too, and the scene is built at once.
		public static void Open(string name)
		{
			foreach (GameObject obj in objects.ToArray())
			{
				Destroy(obj);
			}
			routines.Clear();
			heldKeys.Clear();
			tap = null;
			pendingScene = null;
			Quitted = false;
			Time.timeScale = 1f;
			Scene = null;
			Load(name);
		}

		// Held down for the next frame.
		public static void HoldKey(KeyCode key)
		{
			heldKeys.Add(key);
		}

		// A tap at this screen point in the next frame.
		public static void Tap(float x, float y)
		{
			tap = (x, y);
		}

		public static List<T> Find<T>() where T : Component
		{
			return objects.SelectMany(obj => obj.components).OfType<T>().ToList();
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0 && !Quitted; frames--)
			{
				Frame();
			}
		}

		// A slow frame lasts several frame times, and runs FixedUpdate once for each before Update.
		public static void Frame(int fixedSteps = 1)
		{
			if (Quitted)
			{
				return;
			}
			Time.deltaTime = FrameTime * Time.timeScale;
			now += (long)Math.Round(Time.deltaTime * fixedSteps * 1e6);
			List<MonoBehaviour> live = Find<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in live)
			{
				if (Runs(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			for (int step = 0; step < fixedSteps; step++)
			{
				SendAll(live, "FixedUpdate");
			}
			SendAll(live, "Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (!routine.owner)
				{
					routines.Remove(routine);
				}
				else if (now >= routine.due)
				{
					Step(routine);
				}
			}
			Drawn.Clear();
			SendAll(live, "OnGUI");
			SceneDrawn = true;
			heldKeys.Clear();
			tap = null;
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				Load(name);
			}
		}

		static void Load(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build");
				return;
			}
			foreach (GameObject obj in objects.ToArray())
			{
				if (!Root(obj).kept)
				{
					Destroy(obj);
				}
			}
			Scene = name;
			SceneDrawn = false;
			build();
		}

		static GameObject Root(GameObject obj)
		{
			return obj.transform.parent ? Root(obj.transform.parent.gameObject) : obj;
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void SendAll(List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour behaviour in live)
			{
				if (Runs(behaviour) && behaviour.started)
				{
					Send(behaviour, message);
				}
			}
		}

		internal static void Send(MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Step(new Routine { owner = owner, steps = steps });
		}

		// Runs the routine to its next yield; WaitForSeconds counts scaled time.
		static void Step(Routine routine)
		{
			routines.Remove(routine);
			if (routine.steps.MoveNext())
			{
				float wait = routine.steps.Current is WaitForSeconds delay ? delay.seconds : 0;
				routine.due = now + (long)Math.Round(wait * 1e6);
				routines.Add(routine);
			}
		}

		internal static void Destroy(Object obj)
		{
			if (!obj)
			{
				return;
			}
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				foreach (Component component in gameObject.components)
				{
					component.destroyed = true;
				}
				foreach (Transform child in gameObject.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
		}

		// A component keeps its whole GameObject.
		internal static void Keep(Object target)
		{
			(target is Component component ? component.gameObject : (GameObject)target).kept = true;
		}
	}
}
