/*
 * Runs the in-level pause, result and failure screens. Each frame it polls the static
 * GamePlayValues flags and shows the matching panel once, with isMessageShown blocking repeats
 * until a button handler clears it. Completion sends analytics, advances the saved levelNumber and
 * unlockedLevels, may show a rate-us prompt, and animates the earned stars. Pause and failure
 * freeze time with timeScale 0. The button handlers reset the shared flags and timeScale before
 * loading another scene or reloading this one. Start publishes this object as the static instance.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class UINController : MonoBehaviour {
    public GameObject gamePaused;
	public GameObject levelCompleted;
	public GameObject levelFailed;
	public GameObject gamePlay;
	public GameObject RateUsPanel;
	public GameObject BgPanel;

	public void SetCoins(int coins)
	{

	}

	int unLockedLevels;
	int levelNo;
	bool isMessageShown;
	bool isPaused;
	bool isCompleted;
	public int noOfStarsEarned;
	public GameObject[] Stars;
	public GameObject Curtain, CelebrationPanel;
	int PauseCount;
	void Start() {
		PauseCount = 0;
		instance = this;
		// This is the default that OnComplete reads; the field is public, so it can be changed
		// before completion.
		noOfStarsEarned = 3;
		AndroidStoreManager.GetInstance().LoadGamePlayAds();
		// Missing keys read as 0.
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		levelNo = PlayerPrefs.GetInt("levelNumber");
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start, "Level " + levelNo);
		AndroidStoreManager.GetInstance().LoadGamePlayAds();
	}
	// Update is called once per frame
	void Update() {
		// Because of the else-if chain, pause wins over completion and completion wins over
		// failure when several flags are set in the same frame.
		if (GamePlayValues.isGamePaused && !isMessageShown)
		{
			BgPanel.SetActive (true);
			gamePaused.GetComponent<TweenPosition>().ResetToBeginning();
			gamePaused.GetComponent<TweenPosition>().PlayForward();
			gamePaused.SetActive (true);
			isMessageShown = true;
			Time.timeScale = 0;
			gamePlay.SetActive (false);
		}
		else if(GamePlayValues.islevelCompleted && !isMessageShown)
		{
			GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Complete, "Level "+levelNo);
			BgPanel.SetActive (true);
			isMessageShown = true;
			SoundController.instance.StopSound ();
			// CompleteCount counts completions until rate-us is done. On the second completion the
			// prompt replaces the result panel, and OnComplete runs later from OnRateUsClick or
			// OnRateUsNo. Example: 0→1 shows the results; 1→2 shows the prompt and resets the
			// count to 0.
			if (PlayerPrefs.GetInt ("isRateUsDone", 0) == 0) {

				PlayerPrefs.SetInt ("CompleteCount", PlayerPrefs.GetInt ("CompleteCount", 0) + 1);
				if (PlayerPrefs.GetInt ("CompleteCount") == 2) {
					RateUsPanel.SetActive (true);
					RateUsPanel.GetComponent<TweenPosition> ().PlayForward ();
					PlayerPrefs.SetInt ("CompleteCount", 0);
				} else {
					OnComplete();
				}

			} else {
				OnComplete();
			}
			isCompleted = true;
			// The level advances immediately, so a restart must undo it. Example: completing level
			// 4 with unlockedLevels 4 stores levelNumber 5 and unlockedLevels 5.
			PlayerPrefs.SetInt("levelNumber", levelNo + 1);
			if (levelNo + 1 > unLockedLevels) {
				PlayerPrefs.SetInt("unlockedLevels", levelNo + 1);
			}
		
		}
		else if(GamePlayValues.isLevelFailed && !isMessageShown)
		{
			GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Fail, "Level "+levelNo);
			BgPanel.SetActive (true);
			SoundController.instance.StopSound ();
			AndroidStoreManager.GetInstance().ShowBanner();
			AndroidStoreManager.GetInstance().ShowGamePlayAd();
			// Resetting the count here means the two completions that trigger rate-us must come
			// without a failure between them.
			PlayerPrefs.SetInt ("CompleteCount", 0);
			isMessageShown = true;
			levelFailed.SetActive(true);
			levelFailed.GetComponent<TweenPosition>().PlayForward();
			Time.timeScale = 0;
		}
	}
	void StarOneActive()
	{
		Stars [0].SetActive (true);
	}
	void StarTwoActive()
	{
		Stars [1].SetActive (true);
	}
	void StarThreeActive ()
	{
		Stars [2].SetActive (true);
	}
	public void OnComplete ()
	{

		levelCompleted.SetActive(true);
		levelCompleted.GetComponent<TweenPosition>().ResetToBeginning();
		levelCompleted.GetComponent<TweenPosition>().PlayForward();

		// Keeps the best star count per level under "STARS"+levelNo, so a worse result never
		// overwrites it.
		if (noOfStarsEarned > PlayerPrefs.GetInt ("STARS" + levelNo)) {
			PlayerPrefs.SetInt ("STARS" + levelNo, noOfStarsEarned);
		}
		// Stars appear staggered at 1.3 s, 2.1 s and 3.3 s in scaled time. Example: 2 stars
		// schedules only stars one and two. The first star is always shown, even for 0 stars.
		if (noOfStarsEarned == 3) {
			Invoke ("StarThreeActive", 3.3f);
		} 
		if (noOfStarsEarned > 1) {
			Invoke ("StarTwoActive", 2.1f);
		}
		Invoke ("StarOneActive", 1.3f);


	}
	public void OnMenuClick(){
		ButtonScript.instance.Click();
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			ButtonScript.instance.Click();
		}
		if (GamePlayValues.islevelCompleted) {
			AndroidStoreManager.GetInstance().ShowGamePlayAd();
		}
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		// At PauseCount 2, OnPauseClick already showed an ad, so this skips a second one.
		if (isPaused && PauseCount!=2) {
			AndroidStoreManager.GetInstance().ShowGamePlayAd();
		}
		isCompleted = false;
		isPaused = false;
		isMessageShown = false;
		Time.timeScale = 1;
		gamePaused.SetActive (false);
		levelFailed.SetActive (false);
		levelCompleted.SetActive (false);
		Application.LoadLevel ("UIMainMenu");
	}
	public void OnRestartClick(){
		ButtonScript.instance.Click();
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			ButtonScript.instance.Click();
		}
		if (GamePlayValues.islevelCompleted) {
			AndroidStoreManager.GetInstance().ShowGamePlayAd();
		}
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		if (isPaused && PauseCount!=2) {
			AndroidStoreManager.GetInstance().ShowGamePlayAd();
		}
		// Undoes the increment made at completion so the reload replays the same level. Example:
		// levelNumber 5 after finishing level 4 goes back to 4.
		if (isCompleted) {
			levelNo = PlayerPrefs.GetInt ("levelNumber");
			PlayerPrefs.SetInt("levelNumber", levelNo-1);
		}
			isCompleted = false;
			isPaused = false;
			isMessageShown = false;
		Time.timeScale = 1;
		gamePaused.SetActive (false);
		levelFailed.SetActive (false);
		levelCompleted.SetActive (false);
		gamePlay.SetActive (true);
		Application.LoadLevel(Application.loadedLevel);
	}
	/// <summary>
	/// Resumes without a reload. It clears the flags so Update can react again, and restores time
	/// and sound. PauseCount is not reset, so the pause ad appears at most once per scene load.
	/// </summary>
	public void OnResumeClick(){
		ButtonScript.instance.Click();
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			ButtonScript.instance.Click();
		}
		BgPanel.SetActive (false);
		SoundController.instance.ResumeSound ();
			isCompleted = false;
			isPaused = false;
			isMessageShown = false;
		Time.timeScale = 1;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		gamePaused.SetActive (false);
		gamePlay.SetActive (true);
	}
	#region MoreGames
	public void OnMoreGamesClick ()
	{
		ButtonScript.instance.Click();
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			ButtonScript.instance.Click();
		}
		AndroidStoreManager.GetInstance().OpenMoreAppsLink();
	}
	#endregion
	public void OnNextClick(){
		ButtonScript.instance.Click();
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			ButtonScript.instance.Click();
		}
		if (GamePlayValues.islevelCompleted) {
			AndroidStoreManager.GetInstance().ShowGamePlayAd();
		}
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		isMessageShown = false;
		isCompleted = false;
		Time.timeScale = 1;
		levelNo = PlayerPrefs.GetInt("levelNumber");
		Application.LoadLevel ("UILevelSelection");
	}
	public void OnRateUsClick(){
		ButtonScript.instance.Click();
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			ButtonScript.instance.Click();
		}
		RateUsPanel.SetActive (false);
		PlayerPrefs.SetInt ("isRateUsDone", 1);
		AndroidStoreManager.GetInstance().OpenRateUsLink();
		OnComplete();
	}
	public void OnRateUsNo(){
		ButtonScript.instance.Click();
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			ButtonScript.instance.Click();
		}
		RateUsPanel.SetActive (false);
		OnComplete();
	}
	/// <summary>
	/// Assigned in Start, so it is only usable after this object's Start has run.
	/// </summary>
	public static UINController instance;
	/// <summary>
	/// Setting isGamePaused lets Update show the pause panel on the next frame. PauseCount counts
	/// pauses since the scene loaded, and the ad fires only on exactly the second pause.
	/// </summary>
	public void OnPauseClick(){
		ButtonScript.instance.Click();
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			ButtonScript.instance.Click();
		}
		PauseCount++;
		if (PauseCount == 2) {
			AndroidStoreManager.GetInstance().ShowGamePlayAd();
		}
		SoundController.instance.StopSound ();
		GamePlayValues.isGamePaused = true;
		isPaused = true;
		isCompleted = false;
	}
}
