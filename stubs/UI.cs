// Stand-in for Unity's UI, events and EventSystem (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): images, buttons, texts, UnityEvent and pointer input, with no drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			calls.Add (call);
		}

		public void Invoke ()
		{
			foreach (UnityAction call in calls.ToArray ()) {
				call ();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool raycastTarget = true;
		float fill = 1;

		public float fillAmount {
			get => fill;
			set => fill = Math.Clamp (value, 0f, 1f);
		}
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour, IPointerClickHandler
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();

		public void OnPointerClick (PointerEventData eventData)
		{
			if (interactable) {
				onClick.Invoke ();
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IEventSystemHandler
	{
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag (PointerEventData eventData);
	}

	public static class ExecuteEvents
	{
		/// <summary>
		/// Hands the event to the enabled handlers of an active object whose Image, if it has one,
		/// takes raycasts; false when none took it.
		/// </summary>
		public static bool Execute<T> (GameObject target, PointerEventData eventData, Action<T, PointerEventData> functor)
		{
			Image image = target.GetComponent<Image> ();
			// Unlike Unity, whose ExecuteEvents.Execute ignores raycastTarget (only raycasting
			// uses it), this stub turns away an object whose Image takes no raycasts.
			if (!target.activeInHierarchy || image != null && !image.raycastTarget) {
				return false;
			}
			List<T> handlers = target.GetComponents<T> ().Where (h => !(h is Behaviour b) || b.enabled).ToList ();
			foreach (T handler in handlers) {
				// A handler's exception escapes here, while Unity's Execute catches and logs it.
				functor (handler, eventData);
			}
			return handlers.Count > 0;
		}
	}
}
