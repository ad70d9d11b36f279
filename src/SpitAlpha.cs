/*
 * Each time the object is enabled, fades this Image from opaque white. Alpha drops 0.03 every 0.1
 * s, which is about 34 steps (3.4 s), then OnComplete fires and the object disables itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SpitAlpha : MonoBehaviour {

	public UnityEvent OnComplete;
	Image img;
	Color temp;

	void OnEnable()
	{
		img = GetComponent<Image> ();
		temp = Color.white;
		img.color = temp;
		Invoke ("ApplyEffect", 0.1f);
	}

	void ApplyEffect()
	{
		temp = img.color;
		temp.a -= 0.03f;
		img.color = temp;
		if (temp.a <= 0) {
			OnComplete.Invoke ();
			gameObject.SetActive (false);
		} else {
			Invoke ("ApplyEffect", 0.1f);
		}
	}
}
