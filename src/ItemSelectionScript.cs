/*
 * Character selection screen. The first pick shows an interstitial, plays the click, stores the id
 * as "CharId" and loads level selection; back returns to the main menu.
 */
using UnityEngine;
using ConsoliDLL;
using UnityEngine.Advertisements;

public class ItemSelectionScript : MonoBehaviour {

	bool isClicked;	


	void Start()
	{
		GA_Analytics.LogScreen ("ChracterSelection");
	}

	public void OnSelectClick(int id)
	{
		// isClicked lets only the first selection through, so repeated taps during the scene load
		// don't show more ads or overwrite CharId.
		if (!isClicked)
		{
			AndroidStoreManager.GetInstance().ShowMainMenuAd();

			ButtonScript.instance.Click ();
			isClicked = true;

			PlayerPrefs.SetInt ("CharId", id);
			Application.LoadLevel ("UILevelSelection");
		}
	}

	public void OnBackClick()
	{
		ButtonScript.instance.Click ();

		Application.LoadLevel ("UIMainMenu");
	}
}
