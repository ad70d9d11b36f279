using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A tray tool: while enabled and not held, it goes back to where it started.
/// </summary>
public class ToolController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	Vector3 startPosition;
	bool held;

	void Awake () {
		startPosition = transform.localPosition;
	}

	// A tool handed back to the player starts out let go.
	void OnEnable () {
		held = false;
	}

	void Update () {
		if (!held) {
			transform.localPosition = startPosition;
		}
	}

	public void OnPointerDown (PointerEventData eventData) {
		held = true;
	}

	public void OnPointerUp (PointerEventData eventData) {
		held = false;
	}
}
