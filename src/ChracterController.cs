using UnityEngine;

/// <summary>
/// The kid's hints: OnHint shows one of them and hides the others.
/// </summary>
public class ChracterController : MonoBehaviour {

	public static ChracterController instance;
	public GameObject[] Hints;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Shows hint number index and hides the rest; -1 hides them all.
	/// </summary>
	public void OnHint (int index) {
		for (int i = 0; i < Hints.Length; i++) {
			Hints [i].SetActive (i == index);
		}
	}
}
