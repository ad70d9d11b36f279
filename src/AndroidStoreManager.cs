/*
 * Lazily created singleton, not a MonoBehaviour, that sends menu and gameplay ad requests to
 * ConsoliAds with fixed placement indices and opens the store links kept in GamePlayValues.
 * GetInstance builds the object on first use and returns that same object afterwards. The purchase
 * methods keep no state, so IsInAppPurchased reports false.
 */
using UnityEngine;


public class AndroidStoreManager
{
	public static AndroidStoreManager instance;
	
	public static  AndroidStoreManager GetInstance()
	{
		if (instance == null) {
			instance = new AndroidStoreManager ();
		}
		
		return instance;
	}

    #region Network End Start

    public void LoadMainMenuAds()
    {
        ConsoliAds.Instance.ShowBanner(0);
    }

    public void LoadGamePlayAds()
    {
    }

    public void ShowMainMenuAd()
    {
        ConsoliAds.Instance.ShowInterstitial(0);

    }

    public void ShowGamePlayAd()
    {
        ConsoliAds.Instance.ShowInterstitial(1);
    }

    public void ShowBanner()
    {

    }

    public void HideBanner()
    {

    }

    public void InAppPurchased()
    {
    }

    public bool IsInAppPurchased()
    {
        return false;
    }


    public void OpenMoreAppsLink()
    {
        Application.OpenURL(GamePlayValues.MORE_APPS_URL);
    }

    public void OpenRateUsLink()
    {
        Application.OpenURL(GamePlayValues.RATE_US_LINK);
    }
    #endregion
}
