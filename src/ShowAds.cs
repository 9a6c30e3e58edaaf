/*
 * Starts three ad services when the scene begins and offers static calls that gameplay code uses
 * to show them. It also passes banner and interstitial calls on to BannerAd and
 * InterstitialAdShow.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAds : MonoBehaviour
{
    void Awake()
    {
        // Stops the device screen from sleeping for the rest of the run.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    //start is called first-hand
	void Start ()
	{
		//start unity ads
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID",Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.fetch();
		
		// StartApp System Support
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
	}

    public static void ShowStartApp()
    {
        StartApp.StartAppWrapper.showAd();
        // Loads the next ad right after showing one, so a later call has one ready.
        StartApp.StartAppWrapper.loadAd();
    }
    public static void ShowUnityadd()
    {
        Advertisement.Show();
    }
    public static void ShowHeyzapp()
    {
        Heyzap.HZInterstitialAd.show();
    }

    public void fetch()
    {
        Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID",Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZInterstitialAd.fetch();
        
    }

	public void ShowBanner(){
        BannerAd.ShowBanner();
	}
	public void HideBanner(){
        BannerAd.HideBanner();
	}

	public void Restart(){
		Application.Quit();
	}
    public static void ShowInterstitial()
    {
            // Instance finds and keeps the persistent InterstitialAdShow if none is stored yet.
            InterstitialAdShow.Instance.ShowInterstitial();
    }
}
