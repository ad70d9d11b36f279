/*
 * Each Brush trigger entry fades a tooth by 0.01 alpha, so from alpha 1 it takes about 90 entries
 * to finish. The DoneTeeth flag makes the static TotalTeeth drop once per tooth, and the tooth
 * that brings it to zero sends BrushComplete upward. Start resets the shared counter to 52.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToothCleaning : MonoBehaviour {

	public static int TotalTeeth=52;

	public bool ChangeSprite;
	public Sprite SpriteToChange;
	Color temp;
	bool DoneTeeth;

	// Use this for initialization
	void Start () {
		TotalTeeth = 52;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
		
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.name == "Brush") {
			temp = GetComponent<Image> ().color;
			temp.a = temp.a - 0.01f;
			if (ChangeSprite) {
				other.transform.parent.GetComponent<Image> ().sprite = SpriteToChange;
			}
			if (temp.a <= 0.1f && DoneTeeth == false) {
				DoneTeeth = true;
				temp.a = 0;
				GetComponent<BoxCollider2D> ().enabled = false;
				transform.GetChild (0).gameObject.SetActive (true);
				TotalTeeth--;
				Debug.Log (TotalTeeth);
				if (TotalTeeth == 0) {
					gameObject.SendMessageUpwards ("BrushComplete");
				}
			}
			GetComponent<Image> ().color = temp;

		}	
	}


}
