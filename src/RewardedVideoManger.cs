/*
 * Offers one rewarded-video revive. ShowPanel pauses time and opens the offer until a video has
 * been shown or skipped; after that it marks the level failed instead. Show plays ConsoliAds
 * placement 2 and sets RVshown. When the ad completes, CompleteReward revives the MiniGame object,
 * restores the time scale and closes the panel. OnNo takes the failure path directly.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class RewardedVideoManger : MonoBehaviour 
{
	public static RewardedVideoManger instance;
    public GameObject RewardPanel;
    public bool RVshown;
	
	/// <summary>
	/// Subscribing on enable and unsubscribing on disable keeps the static ConsoliAds event from
	/// calling a disabled manager.
	/// </summary>
	void OnEnable()
	{
        ConsoliAds.onRewardedVideoAdCompletedEvent += CompleteReward;	
	}
	
	void OnDisable()
	{
        ConsoliAds.onRewardedVideoAdCompletedEvent -= CompleteReward;
	}

    // Use this for initialization
    void Start()
    {
        RVshown = false;
        instance = this;
        ConsoliAds.Instance.LoadRewarded(2);

    }

    // Update is called once per frame
    void Update()
    {
    }
    

    public bool IsLoaded()
    {
        Debug.Log("Check Load");
        return true;
    }

    public void ShowPanel()
    {
        GA_Analytics.LogScreen("Rewarded Video Panel");
        if (!RVshown)
        {
            RewardPanel.SetActive(true);
            Time.timeScale = 0;
            GamePlayValues.isLevelFailed = false;
        }
        else
        {
            GamePlayValues.isLevelFailed = true;
        }
	}
	
	public void Show()
	{
        ConsoliAds.Instance.ShowRewardedVideo(2);
        GA_Analytics.LogEvent("RewardedVideo", "ShowClick", 1);
        RVshown = true;
	}
	
	/// <summary>
	/// GameObject.Find returns only active objects, so "MiniGame" and "RewardedVideoPanel" must be
	/// active here. The handler unsubscribes itself, so later completions don't reach it until
	/// OnEnable subscribes again.
	/// </summary>
	public void CompleteReward()
	{
        GA_Analytics.LogEvent("RewardedVideo", "Complete",1);
        GameObject.Find("MiniGame").SendMessage("Revive");
		Time.timeScale = 1;
		GamePlayValues.isLevelFailed = false;
		Debug.Log("Complete Reward start");
		GameObject.Find("RewardedVideoPanel").SetActive(false);
		GamePlayValues.isLevelFailed = false;
		Debug.Log("Complete Reward Complete");
        ConsoliAds.onRewardedVideoAdCompletedEvent -= CompleteReward;
    }

    public void OnNo()
    {
        //this is just if we do not play video then we have to call gameover 
        GA_Analytics.LogEvent("RewardedVideo", "Skip", 1);
        RewardPanel.SetActive(false);
        RVshown = true;
        GamePlayValues.isLevelFailed = true;
        Time.timeScale = 1;
    }
}
