/*
 * Keeps one interstitial ad object alive across scenes and keeps a new ad loading whenever the
 * current one is used up or fails. The first component to wake becomes the static instance and
 * makes a request. Static callers reach it through the Instance property. Closing an ad or failing
 * to load one triggers another request, so each show is followed by a fresh load.
 */
using System;
using UnityEngine;

using GoogleMobileAds;

using GoogleMobileAds.Api;

public class InterstitialAdShow : MonoBehaviour
{
    private InterstitialAd interstitial;

    private static  InterstitialAdShow InterstitialAdShow_instance;

    public static InterstitialAdShow Instance //property
    {

      get
      {
            // When nothing is stored yet, the property takes the first InterstitialAdShow found in
            // the scene and keeps its object across scene loads.
            if (InterstitialAdShow_instance == null)
            {
                InterstitialAdShow_instance = FindObjectOfType<InterstitialAdShow>();
                DontDestroyOnLoad(InterstitialAdShow_instance.gameObject);
            }
        
	   
	   return InterstitialAdShow_instance;

        }
    }
    /// <summary>
    /// The first instance is kept across scenes, and later copies destroy their own objects and ask for no ad.
    /// </summary>
    void Awake()  // constructor kinda
    {
        if (InterstitialAdShow_instance == null)
        {
            InterstitialAdShow_instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != InterstitialAdShow_instance)
            {
                Destroy(this.gameObject);
                return;
            }
        }

        RequestInterstitial();
    }

    /// <summary>
    /// Each request destroys the previous InterstitialAd, makes a fresh one and registers the handlers on that new object.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";



        // Release the previous interstitial.
        if (interstitial != null)
            interstitial.Destroy();
        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);
        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        // Every request carries the same settings: two test devices, the keyword "game", a gender
        // and birthday, a not child-directed tag and a background colour extra.
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)

                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }

    public void ShowInterstitial()
    {
        // Nothing happens when no ad has finished loading; the call is not queued to show one
        // later.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {

    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // A failed load triggers a new request at once, before the failure message is logged.
        RequestInterstitial();
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {

    }

    public void HandleInterstitialClosing(object sender, EventArgs args)
    {

    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // Closing asks for the next ad right away, so a later ShowInterstitial has a chance of
        // finding one loaded.
        RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {

    }
    //video
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // The reward's type and amount are copied into locals.
        string type = args.Type;
        double amount = args.Amount;
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {

    }
}
