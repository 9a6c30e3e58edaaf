using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// bannerView is static so the static ShowBanner and HideBanner can reach it; until RequestBanner
/// has run, it is null.
/// </summary>
public class BannerAd : MonoBehaviour
{
	//This is for the banner ad view
    static BannerView bannerView;

	//This is for if you want to show banner ads on start
	[SerializeField]
	private bool showonstart = true;

	//start is called first-hand
	
	void Start ()
	{
        if (showonstart)
		{
			//show banner
			RequestBanner();
		}
	}

	/// <summary>
	/// Each call destroys the old BannerView, builds a new one and replaces the static reference.
	/// </summary>
	void RequestBanner()
	{

		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		if (bannerView != null)
			bannerView.Destroy();
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner , AdPosition.Top);
		bannerView.OnAdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.OnAdOpening += HandleAdOpened;
		// Called when the user returned from the app after an ad click.
		bannerView.OnAdClosed += HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        bannerView.LoadAd(createAdRequest());
		// Shown right after the load request, so the banner appears once an ad arrives.
		ShowBanner ();
		

	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new System.DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}
	public static void ShowBanner()
	{
        bannerView.Show();
	}
	public static void HideBanner()
	{
        bannerView.Hide();
	}
    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
    }

	void HandleAdClosing (object sender, System.EventArgs args)
	{
	}

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
    }
}
