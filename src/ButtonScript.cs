/*
 * Plays the click clip only while the "Sound" preference is 0; Start publishes the static instance
 * that the menu scripts call.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public AudioClip clip;
	AudioSource audio;

	public static ButtonScript instance;

	// Use this for initialization
	void Start () 
	{
		audio = GetComponent<AudioSource> ();
		instance = this;
	}

	public void Click()
	{
		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
			audio.PlayOneShot (clip);
		}
	}
}
