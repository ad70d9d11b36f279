/*
 * Runs the main menu scene. On start it logs the screen, loads the menu ads, restores the saved
 * mute state and hides the remove-ads button if that purchase is recorded. The Escape key and the
 * exit button both swap the game panel for a confirmation panel. ExitShown stops Escape from
 * reopening it until OnNoClick clears the flag. Muting works on whichever AudioSources exist at
 * the moment of the call. The settings buttons slide using paired tweens, guarded by a ready flag
 * that ReachedSetting resets.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class UIMainMenu : MonoBehaviour {
	public GameObject exitPanel;
	public GameObject gamePanel; 
	bool ExitShown;
	void Start() {

		GA_Analytics.LogScreen("MainMenu");
		ExitShown = false;
		AndroidStoreManager.GetInstance().LoadMainMenuAds();
		// In "Sound", 0 means sound on and 1 means muted; a missing key reads as 0, so sound
		// starts on.
		soundOff = PlayerPrefs.GetInt ("Sound", 0);
		if (soundOff == 0) {
			SoundButton.sprite = SoundOn;
		} else {
			SoundButton.sprite = SoundOff;
			StopSound ();
		}
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			BtnRemoveAds.SetActive (false);
		}
	}

	void Update()
	{
		// GetKey is true on every frame the key is held, so ExitShown is what limits this to one
		// opening.
		if (Input.GetKey (KeyCode.Escape) && !ExitShown) {
			
			ButtonScript.instance.Click();
			AndroidStoreManager.GetInstance().ShowMainMenuAd();
			exitPanel.transform.GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
			exitPanel.transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
			gamePanel.SetActive (false);
			exitPanel.SetActive (true);
			ExitShown =true;
		}

	}

	#region SoundButton
	int soundOff;
	[Header("Sound Button")]
	public Image SoundButton;
	public Sprite SoundOn, SoundOff;
	[HideInInspector]
	public AudioSource[] temp;
	/// <summary>
	/// Click is called before muting and after unmuting, so in both branches it runs while sources
	/// are unmuted.
	/// </summary>
	public void ToggleSound () {
		
		if (soundOff == 0) {
			ButtonScript.instance.Click();
			PlayerPrefs.SetInt ("Sound", 1);
			soundOff = 1;
			SoundButton.sprite = SoundOff;
			StopSound ();

		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			SoundButton.sprite = SoundOn;
			soundOff = 0;
			ResumeSound ();
			ButtonScript.instance.Click();
		}
	}
	public void StopSound ()
	{
		
		temp = GameObject.FindObjectsOfType<AudioSource> ();
		for (int i = 0; i < temp.Length; i++) {
			temp [i].mute = true;
		}
	}
	public void ResumeSound()
	{
		// Returning while muted keeps any caller from unmuting against the saved setting.
		if (soundOff == 1) {
			return;
		}
		temp = GameObject.FindObjectsOfType<AudioSource> ();
		for (int i = 0; i < temp.Length; i++) {
			temp [i].mute = false;
		}
	}
	#endregion
	public void OnPlayClick(){
		ButtonScript.instance.Click();
		Application.LoadLevel("VehicleSelectionScene");
	}
	public AudioClip[] Clips;
	public void LaughKid(Animator anim)
	{
		anim.SetTrigger ("Laugh");
		// The int overload of Random.Range excludes its upper bound, so value is always a valid
		// index; an empty Clips array makes Clips[0] throw.
		int value = Random.Range (0, Clips.Length);
		anim.gameObject.GetComponent<AudioSource> ().PlayOneShot (Clips [value]);
	}
	#region ButtonsMove Code
	[Header("Setting Button")]
	public GameObject[] ButtonsToMOve;
	public GameObject BtnRemoveAds;
	bool SettingsIn;
	bool readyForClick=true;
	/// <summary>
	/// Only the first three entries are tweened, and each needs at least two TweenPosition
	/// components: index 0 slides in and index 1 slides out. readyForClick stays false until
	/// ReachedSetting runs, so clicks during the animation are ignored.
	/// </summary>
	public void OnSettingButton ()
	{
		if (readyForClick==true) {
			readyForClick = false;
			if (SettingsIn == false) {
				for (int i = 0; i < 3; i++) {

					ButtonsToMOve [i].GetComponents<TweenPosition> () [0].ResetToBeginning ();
					ButtonsToMOve [i].GetComponents<TweenPosition> () [0].PlayForward ();
				}
			} else {
				for (int i = 0; i < 3; i++) {
					ButtonsToMOve [i].GetComponents<TweenPosition> () [1].ResetToBeginning ();
					ButtonsToMOve [i].GetComponents<TweenPosition> () [1].PlayForward ();
				}
			}
			SettingsIn = !SettingsIn;
		}
	}

	public void ReachedSetting()
	{
		readyForClick = true;
	}

	#endregion
	#region MoreGames
	public void OnMoreGamesClick ()
	{
		AndroidStoreManager.GetInstance().OpenMoreAppsLink();
	}
	#endregion
	#region IAPClick
	public void OnBuyProduct(string sku){
		ButtonScript.instance.Click();
		IAPPlugin.BuyProduct (sku);
	}
	public void OnRestore(){
		ButtonScript.instance.Click();
		IAPPlugin.RestorePurchases ();
	}
	#endregion
	#region ExitButton
	public void OnExitClick ()
	{
		gamePanel.SetActive (false);
		exitPanel.SetActive (true);
	}
	public void OnNoClick ()
	{
		ButtonScript.instance.Click();
		exitPanel.SetActive (false);
		gamePanel.SetActive (true);
		ExitShown = false;
	}
	public void OnYesClick ()
	{
		ButtonScript.instance.Click();
		Application.Quit ();
	}
	#endregion
}
