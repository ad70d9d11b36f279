// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenRotation, TweenScale), outside code that
// isn't here: a tween plays while enabled, in unscaled time; at its end it disables itself and
// raises onFinished.
using System;
using UnityEngine;
using UnityEngine.Events;

public abstract class UITweener : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1;
	public UnityEvent onFinished = new UnityEvent ();
	float factor;
	int direction = 1;

	public void PlayForward ()
	{
		direction = 1;
		enabled = true;
	}

	public void PlayReverse ()
	{
		direction = -1;
		enabled = true;
	}

	public void ResetToBeginning ()
	{
		factor = direction > 0 ? 0 : 1;
		Sample ();
	}

	void Update ()
	{
		factor = Math.Clamp (factor + direction * Time.unscaledDeltaTime / duration, 0, 1);
		Sample ();
		if (factor == (direction > 0 ? 1 : 0)) {
			enabled = false;
			onFinished.Invoke ();
		}
	}

	void Sample ()
	{
		Apply (Vector3.Lerp (from, to, factor));
	}

	protected abstract void Apply (Vector3 value);
}

public class TweenPosition : UITweener
{
	protected override void Apply (Vector3 value)
	{
		transform.localPosition = value;
	}
}

public class TweenRotation : UITweener
{
	protected override void Apply (Vector3 value)
	{
		transform.localEulerAngles = value;
	}
}

public class TweenScale : UITweener
{
	protected override void Apply (Vector3 value)
	{
		transform.localScale = value;
	}
}
