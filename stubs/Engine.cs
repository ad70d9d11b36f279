// Stand-in for the Unity engine's player loop and scene loading (UnityEngine): plain objects and a
// frame loop with no rendering, driven by the console host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs frames: Starts, Updates, due Invokes, coroutines, 2D triggers, then a pending scene load.
	/// </summary>
	public static class Engine
	{
		public static bool Quit;
		internal static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static string[] scenes;
		internal static string pending;
		static Action<string> build;
		static bool loading;

		class Timed
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public float due;
		}
		static readonly List<Timed> invokes = new List<Timed> (), routines = new List<Timed> ();
		static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();

		/// <summary>
		/// Starts the game afresh at the first of the scenes, which build builds by name.
		/// </summary>
		public static void Start (string[] sceneNames, Action<string> sceneBuilder)
		{
			scenes = sceneNames;
			build = sceneBuilder;
			Quit = false;
			Time.timeScale = 1;
			Time.time = 0;
			Input.held = KeyCode.None;
			Load (scenes [0]);
		}

		static void Load (string scene)
		{
			foreach (GameObject go in Roots ().ToList ()) {
				Object.Destroy (go);
			}
			invokes.Clear ();
			routines.Clear ();
			contacts.Clear ();
			Application.loadedLevel = Array.IndexOf (scenes, scene);
			Debug.Log ("scene " + scene);
			loading = true;
			build (scene);
			loading = false;
			foreach (Behaviour b in Objects.SelectMany (o => o.components).OfType<Behaviour> ().ToList ()) {
				Refresh (b);
			}
		}

		public static IEnumerable<GameObject> Roots ()
		{
			return Objects.Where (o => o.transform.parent == null);
		}

		/// <summary>
		/// Runs one frame; true when it ended in a scene load.
		/// </summary>
		public static bool Frame (float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Behaviour> live = Objects.SelectMany (o => o.components).OfType<Behaviour> ().Where (b => b.live).ToList ();
			foreach (Behaviour b in live.Where (b => b.live && !b.started)) {
				b.started = true;
				Send (b, "Start");
			}
			foreach (Behaviour b in live.Where (b => b.live && b.started)) {
				Send (b, "Update");
			}
			foreach (Timed t in invokes.Where (Due).ToList ()) {
				invokes.Remove (t);
				if (!t.owner.destroyed) {
					Send (t.owner, t.name);
				}
			}
			foreach (Timed t in routines.Where (Due).ToList ()) {
				if (routines.Contains (t)) {
					Step (t);
				}
			}
			Triggers ();
			if (pending != null) {
				string scene = pending;
				pending = null;
				Load (scene);
				return true;
			}
			return false;
		}

		// Sums of frame times fall a little short of a whole second in float; this keeps a one-second
		// wait from taking an extra frame.
		static bool Due (Timed t)
		{
			return t.due <= Time.time + 1e-3f;
		}

		/// <summary>
		/// Brings a behaviour's lifecycle up to date: Awake when its object first is active,
		/// OnEnable and OnDisable on changes; deactivation stops its coroutines.
		/// </summary>
		internal static void Refresh (Behaviour b)
		{
			if (loading) {
				return;
			}
			bool active = !b.destroyed && b.gameObject.activeInHierarchy;
			if (active && !b.awoken) {
				b.awoken = true;
				Send (b, "Awake");
			}
			if (!active) {
				routines.RemoveAll (t => t.owner == b);
			}
			if (b.live != (active && b.enabled)) {
				b.live = !b.live;
				Send (b, b.live ? "OnEnable" : "OnDisable");
			}
		}

		internal static MethodInfo Find (Type type, string name, int count)
		{
			if (!methods.TryGetValue ((type, name, count), out MethodInfo found)) {
				for (Type t = type; found == null && t != null; t = t.BaseType) {
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == count);
				}
				methods [(type, name, count)] = found;
			}
			return found;
		}

		/// <summary>
		/// Calls a method by name, of any visibility, as Unity's messages do; false when it has none.
		/// </summary>
		internal static bool Send (Component c, string name, params object[] args)
		{
			MethodInfo method = Find (c.GetType (), name, args.Length);
			method?.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
			return method != null;
		}

		internal static void Invoke (MonoBehaviour owner, string name, float delay)
		{
			invokes.Add (new Timed { owner = owner, name = name, due = Time.time + delay });
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator routine, string name)
		{
			Timed t = new Timed { owner = owner, routine = routine, name = name };
			routines.Add (t);
			Step (t);
		}

		/// <summary>
		/// Cancels the owner's Invokes (or coroutines) of that name, or all of them when it is null.
		/// </summary>
		internal static void Stop (MonoBehaviour owner, string name, bool coroutines)
		{
			(coroutines ? routines : invokes).RemoveAll (t => t.owner == owner && (name == null || t.name == name));
		}

		static void Step (Timed t)
		{
			if (!t.routine.MoveNext ()) {
				routines.Remove (t);
			} else {
				t.due = Time.time + (t.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			}
		}

		/// <summary>
		/// Each enabled BoxCollider2D is a unit box around its world position; boxes that start or
		/// stop overlapping send OnTriggerEnter2D or OnTriggerExit2D to both objects' scripts.
		/// </summary>
		static void Triggers ()
		{
			List<BoxCollider2D> boxes = Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components)
				.OfType<BoxCollider2D> ().Where (b => b.enabled).ToList ();
			Vector3[] at = boxes.Select (b => b.transform.position).ToArray ();
			HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					if (Math.Abs (at [i].x - at [j].x) < 1 && Math.Abs (at [i].y - at [j].y) < 1) {
						touching.Add ((boxes [i], boxes [j]));
					}
				}
			}
			HashSet<(BoxCollider2D, BoxCollider2D)> before = contacts;
			contacts = touching;
			foreach (var pair in touching.Where (p => !before.Contains (p)).ToList ()) {
				Touch (pair, "OnTriggerEnter2D");
			}
			foreach (var pair in before.Where (p => !touching.Contains (p)).ToList ()) {
				Touch (pair, "OnTriggerExit2D");
			}
		}

		static void Touch ((BoxCollider2D a, BoxCollider2D b) pair, string message)
		{
			pair.a.gameObject.Call (message, pair.b);
			pair.b.gameObject.Call (message, pair.a);
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, unscaledDeltaTime, time;
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// The scene loads at the end of the frame, through the host's list of scenes.
		/// </summary>
		public static void LoadLevel (string name)
		{
			Engine.pending = name;
		}

		public static void LoadLevel (int index)
		{
			Engine.pending = Engine.scenes [index];
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("open " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("quit");
			Engine.Quit = true;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		/// <summary>
		/// The key the host holds for this frame.
		/// </summary>
		public static KeyCode held;

		public static bool GetKey (KeyCode key)
		{
			return key != KeyCode.None && key == held;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			Debug.Log ("vibrate");
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return min < max ? random.Next (min, max) : min;
		}
	}
}
