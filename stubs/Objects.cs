// Stand-in for the Unity engine's objects and components (UnityEngine): only the members that the
// game, the host or the tests call, doing what Unity does with them, without rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// Removes a component or a whole object at once; null is ignored.
		/// </summary>
		public static void Destroy (Object obj)
		{
			// Unity delays destruction until the end of the current frame, but this stub removes
			// the object or component at once. Destroying a Transform is skipped silently here,
			// whereas Unity refuses it with an error.
			if (obj is GameObject go) {
				go.Destroy ();
			} else if (obj is Component c && !(c is Transform) && !c.destroyed) {
				c.destroyed = true;
				if (c is Behaviour b) {
					Engine.Refresh (b);
				}
				c.gameObject.components.Remove (c);
			}
		}

		/// <summary>
		/// The components of that type on active objects, as an array of that element type.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			Object[] found = Engine.Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components)
				.Where (type.IsInstanceOfType).ToArray ();
			Object[] typed = (Object[])Array.CreateInstance (type, found.Length);
			Array.Copy (found, typed, found.Length);
			return typed;
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return (T[])FindObjectsOfType (typeof (T));
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.Objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			if (activeSelf != value) {
				activeSelf = value;
				Refresh ();
			}
		}

		void Refresh ()
		{
			foreach (Component c in components.ToList ()) {
				if (c is Behaviour b) {
					Engine.Refresh (b);
				}
			}
			foreach (Transform child in transform.children.ToList ()) {
				child.gameObject.Refresh ();
			}
		}

		internal void Destroy ()
		{
			if (destroyed) {
				return;
			}
			destroyed = true;
			Refresh ();
			foreach (Transform child in transform.children.ToList ()) {
				child.gameObject.Destroy ();
			}
			foreach (Component c in components) {
				c.destroyed = true;
			}
			transform.parent = null;
			Engine.Objects.Remove (this);
		}

		/// <summary>
		/// Like Unity's serializer, a new component gets an instance for each UnityEvent field left null.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			foreach (FieldInfo f in typeof (T).GetFields ().Where (f => typeof (UnityEvent).IsAssignableFrom (f.FieldType))) {
				if (f.GetValue (c) == null) {
					f.SetValue (c, Activator.CreateInstance (f.FieldType));
				}
			}
			components.Add (c);
			if (c is Behaviour b) {
				Engine.Refresh (b);
			}
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// Calls the method on every script of this object that has it; returns how many had it.
		/// </summary>
		internal int Call (string method, params object[] args)
		{
			return components.ToList ().Count (c => Engine.Send (c, method, args));
		}

		public void SendMessage (string method, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Report (Call (method), method, options);
		}

		public void SendMessageUpwards (string method, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			int count = 0;
			for (Transform t = transform; t != null; t = t.parent) {
				count += t.gameObject.Call (method);
			}
			Report (count, method, options);
		}

		static void Report (int count, string method, SendMessageOptions options)
		{
			if (count == 0 && options == SendMessageOptions.RequireReceiver) {
				Debug.Log ("SendMessage " + method + " has no receiver!");
			}
		}

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		internal bool awoken, started, live;
		bool on = true;

		public bool enabled {
			get => on;
			set {
				on = value;
				Engine.Refresh (this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			Engine.Invoke (this, methodName, time);
		}

		public void CancelInvoke ()
		{
			Engine.Stop (this, null, false);
		}

		public void CancelInvoke (string methodName)
		{
			Engine.Stop (this, methodName, false);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartRoutine (this, routine, null);
		}

		public void StartCoroutine (string methodName)
		{
			Engine.StartRoutine (this, (IEnumerator)Engine.Find (GetType (), methodName, 0).Invoke (this, null), methodName);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.Stop (this, methodName, true);
		}

		public void StopAllCoroutines ()
		{
			Engine.Stop (this, null, true);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform up;
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;

		/// <summary>
		/// Setting the parent keeps the world position, as Unity does.
		/// </summary>
		public Transform parent {
			get => up;
			set {
				Vector3 world = position;
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
				position = world;
			}
		}

		public Vector3 position {
			// World position here is only the sum of the local positions up the parent chain.
			// Unlike Unity, parent rotation and scale are ignored, so localEulerAngles and
			// localScale never move children.
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}

		public int childCount => children.Count;

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	/// <summary>
	/// Moves nothing here.
	/// </summary>
	public class Rigidbody2D : Component
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		public void Play ()
		{
			PlayOneShot (clip);
		}

		/// <summary>
		/// Prints the clip's name when the source isn't muted.
		/// </summary>
		public void PlayOneShot (AudioClip clip)
		{
			if (!mute && clip != null) {
				Debug.Log ("sound " + clip.name);
			}
		}
	}

	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

	public struct AnimatorStateInfo
	{
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}

		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	/// <summary>
	/// Parameters and one timed state: a parameter change, Rebind or, where the scene asks for it,
	/// being enabled starts the state; at its end each of its behaviours gets OnStateExit.
	/// </summary>
	public class Animator : Behaviour
	{
		public float stateLength = 1;
		public bool playOnEnable;
		public AnimatorUpdateMode updateMode;
		public readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour> ();
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		float left = -1;

		public void SetBool (string name, bool value)
		{
			Set (name, value);
		}

		public void SetInteger (string name, int value)
		{
			Set (name, value);
		}

		public void SetTrigger (string name)
		{
			// The trigger stays true until it is overwritten, whereas in Unity a trigger resets
			// once a transition consumes it.
			Set (name, true);
		}

		public bool GetBool (string name)
		{
			// A parameter that was never set reads as false with no message, whereas Unity warns
			// about an unknown parameter name.
			return parameters.TryGetValue (name, out object value) && value is true;
		}

		public void Rebind ()
		{
			Play ();
		}

		void Set (string name, object value)
		{
			parameters [name] = value;
			Play ();
		}

		void Play ()
		{
			left = stateLength;
			foreach (StateMachineBehaviour b in behaviours) {
				b.OnStateEnter (this, default, 0);
			}
		}

		void OnEnable ()
		{
			if (playOnEnable) {
				Play ();
			}
		}

		void OnDisable ()
		{
			left = -1;
		}

		void Update ()
		{
			if (left < 0) {
				return;
			}
			left -= updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
			if (left <= 0) {
				left = -1;
				foreach (StateMachineBehaviour b in behaviours) {
					b.OnStateExit (this, default, 0);
				}
			}
		}
	}

	/// <summary>
	/// Kept in memory, and in a file when the host names one.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		static string file;

		public static void Open (string path)
		{
			file = path;
			values.Clear ();
			if (path != null && File.Exists (path)) {
				foreach (string[] pair in File.ReadAllLines (path).Select (l => l.Split ('='))) {
					values [pair [0]] = int.Parse (pair [1]);
				}
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
			// Every SetInt rewrites the whole file at once, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or quitting. This stub stores only int values.
			if (file != null) {
				File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * t;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 { x = v.x, y = v.y };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1);
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	// A namespace needs a type to be seen from another assembly.
	class Namespace
	{
	}
}

namespace UnityEngine.Advertisements
{
	class Namespace
	{
	}
}
