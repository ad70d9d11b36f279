using UnityEngine;

/// <summary>
/// An eyeball that, while enabled, looks toward the shared target.
/// </summary>
public class EyeBallTesting : MonoBehaviour {

	public static Transform target;
	public float range = 0.2f;
	Vector3 center;

	void Awake () {
		center = transform.localPosition;
	}

	void Update () {
		if (target == null) {
			return;
		}
		// Moves the ball from the middle of its socket toward the target, by at most range.
		Vector3 look = target.position - transform.parent.position - center;
		transform.localPosition = center + look.normalized * range;
	}
}
