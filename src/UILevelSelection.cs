/*
 * Runs the level selection screen. Start raises a saved "unlockedLevels" of 0 to 1 and lowers
 * values above 5 to 5, then enables that many buttons; for example, a stored 7 becomes 5 and
 * buttons 0–4 become clickable. Clicking an unlocked level saves "levelNumber" and shows the
 * loading screen; five seconds later it destroys "Background" and loads GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;

using ConsoliDLL;
using UnityEngine.Advertisements;

public class UILevelSelection : MonoBehaviour {

	public GameObject levelsSelection;
	public int totalLevels;
	[HideInInspector]
	public bool isLevelClicked;

	public GameObject loadingScreen;
	public GameObject LockPanel;

	int unLockedLevels;
	int levelNo;
    int oldLevel = -1;

	// Use this for initialization
	void Start () 
	{
		GA_Analytics.LogScreen ("LevelSelection");

		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		Debug.Log ("-------------------   " + unLockedLevels);
		if (unLockedLevels == 0)
		{
			PlayerPrefs.SetInt ("unlockedLevels", 1);
		}
		if (unLockedLevels > 5)
		{
			PlayerPrefs.SetInt ("unlockedLevels",5);
		}
		// Reads the value again so unLockedLevels holds the corrected count that OnLevelClick
		// compares against.
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		for (int i = 0; i < unLockedLevels; i++)
		{
			levelsSelection.transform.GetChild (i).GetComponent<Button> ().interactable = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnLevelClick(int levelNo)
	{
		// isLevelClicked is set only for an unlocked level, so the delayed OnNextClick loads the
		// scene only after a valid pick.
		isLevelClicked = false;
		if (levelNo <= unLockedLevels)
		{
			ButtonScript.instance.Click ();
			isLevelClicked = true;


			PlayerPrefs.SetInt ("levelNumber", levelNo);
			levelsSelection.SetActive (false);
			loadingScreen.SetActive (true);
			Invoke ("OnNextClick", 5);
		}
	}

	public void OnNextClick()
	{
		if (isLevelClicked)
		{
			isLevelClicked = false;
			Destroy (GameObject.Find ("Background"));
			Application.LoadLevel ("GamePlay");
		}
	}

	public void OnBackClick()
	{
		ButtonScript.instance.Click ();

		Application.LoadLevel ("VehicleSelectionScene");
	}
}
