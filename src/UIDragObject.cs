using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drags its object with the pointer.
/// </summary>
public class UIDragObject : MonoBehaviour, IDragHandler {

	public void OnDrag (PointerEventData eventData) {
		transform.position = eventData.position;
	}
}
