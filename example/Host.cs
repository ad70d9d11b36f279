// The console host: starts the game on the engine stand-in and plays typed commands, one frame
// after each. The input calls are public so that tests play the game the same way.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	public const float FrameTime = 0.05f;
	static GameObject held;

	public static void Main (string[] args)
	{
		Start (args.Length > 0 ? args [0] : "dentist.prefs");
		Console.WriteLine ("commands: look, tap NAME, drag NAME ONTO [TIMES], drop, key KEY, wait SECONDS, quit");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	/// <summary>
	/// Starts the game at the main menu, with prefs kept in that file, or in memory when it is null.
	/// </summary>
	public static void Start (string prefsFile)
	{
		PlayerPrefs.Open (prefsFile);
		held = null;
		Engine.Start (Scenes.Names, Scenes.Build);
		Step ();
	}

	/// <summary>
	/// One frame, and one more after a scene load so that the new scene has started.
	/// </summary>
	static void Step ()
	{
		if (Engine.Frame (FrameTime)) {
			Engine.Frame (FrameTime);
		}
	}

	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length > 0 ? words [0] : "") {
			case "": return;
			case "look": Console.Write (Look ()); Step (); break;
			case "tap": Tap (words [1]); break;
			case "drag": Drag (words [1], words [2], words.Length > 3 ? int.Parse (words [3]) : 1); break;
			case "drop": Drop (); break;
			case "key": Key (words [1]); break;
			case "wait": Wait (float.Parse (words [1], CultureInfo.InvariantCulture)); break;
			case "quit": Engine.Quit = true; break;
			default: Console.WriteLine ("unknown command " + words [0]); break;
			}
		} catch (Exception e) {
			Console.WriteLine ("error: " + e.Message);
		}
	}

	public static GameObject Find (string name)
	{
		return GameObject.Find (name) ?? throw new ArgumentException ("no active object named " + name);
	}

	static bool Send<T> (GameObject target, Vector3 at, Action<T, PointerEventData> call)
	{
		return ExecuteEvents.Execute (target, new PointerEventData { position = at }, call);
	}

	/// <summary>
	/// A press, release and click on the object.
	/// </summary>
	public static void Tap (string name)
	{
		GameObject target = Find (name);
		Vector3 at = target.transform.position;
		Send<IPointerDownHandler> (target, at, (h, e) => h.OnPointerDown (e));
		Send<IPointerUpHandler> (target, at, (h, e) => h.OnPointerUp (e));
		Send<IPointerClickHandler> (target, at, (h, e) => h.OnPointerClick (e));
		Step ();
	}

	/// <summary>
	/// Presses the object and moves it onto the other, then off and on again, times times in all,
	/// a frame each way; it stays held until Drop.
	/// </summary>
	public static void Drag (string name, string onto, int times = 1)
	{
		GameObject target = Find (name);
		Vector3 start = target.transform.position, end = Find (onto).transform.position;
		Release ();
		held = target;
		Send<IPointerDownHandler> (target, start, (h, e) => h.OnPointerDown (e));
		for (int i = 0; i < times; i++) {
			if (i > 0) {
				Send<IDragHandler> (target, start, (h, e) => h.OnDrag (e));
				Step ();
			}
			Send<IDragHandler> (target, end, (h, e) => h.OnDrag (e));
			Step ();
		}
	}

	public static void Drop ()
	{
		Release ();
		Step ();
	}

	static void Release ()
	{
		if (held != null) {
			Send<IPointerUpHandler> (held, held.transform.position, (h, e) => h.OnPointerUp (e));
			held = null;
		}
	}

	/// <summary>
	/// Holds the key for one frame.
	/// </summary>
	public static void Key (string key)
	{
		Input.held = Enum.Parse<KeyCode> (key);
		Step ();
		Input.held = KeyCode.None;
	}

	public static void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / FrameTime); i++) {
			Step ();
		}
	}

	/// <summary>
	/// The active objects as an indented tree, with texts, sprites, fills and what can be tapped or
	/// dragged.
	/// </summary>
	public static string Look ()
	{
		StringBuilder text = new StringBuilder ();
		foreach (GameObject root in Engine.Roots ()) {
			Describe (root.transform, "", text);
		}
		return text.ToString ();
	}

	static void Describe (Transform t, string indent, StringBuilder text)
	{
		if (!t.gameObject.activeSelf) {
			return;
		}
		text.Append (indent + t.name);
		Text label = t.GetComponent<Text> ();
		Image image = t.GetComponent<Image> ();
		Button button = t.GetComponent<Button> ();
		UIDragObject drag = t.GetComponent<UIDragObject> ();
		if (label != null) {
			text.Append (" \"" + label.text + "\"");
		}
		if (image != null) {
			text.Append (image.sprite != null ? " (" + image.sprite.name + ")" : "");
			text.Append (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString ("0.00") : "");
			text.Append (image.color.a < 1 ? " alpha " + image.color.a.ToString ("0.00") : "");
			text.Append (image.enabled ? "" : " hidden");
		}
		text.Append (button != null && button.interactable ? " [tap]" : "");
		text.Append (drag != null && drag.enabled && (image == null || image.raycastTarget) ? " [drag]" : "");
		text.AppendLine ();
		for (int i = 0; i < t.childCount; i++) {
			Describe (t.GetChild (i), indent + "  ", text);
		}
	}
}
