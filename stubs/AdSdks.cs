// Stand-ins for the ad SDKs the game calls: Google Mobile Ads (AdMob), Unity Ads, Heyzap and StartApp.
// No ad network is reached: each call prints one line naming the network and the call.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        /// <summary>
        /// LoadAd here never fails and raises OnAdLoaded before it returns; the Google Mobile Ads
        /// SDK loads in the background and may raise OnAdFailedToLoad instead.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("AdMob banner: LoadAd");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            Console.WriteLine("AdMob banner: Show");
        }

        public void Hide()
        {
            Console.WriteLine("AdMob banner: Hide");
        }

        public void Destroy()
        {
            Console.WriteLine("AdMob banner: Destroy");
        }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("AdMob interstitial: LoadAd");
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// True from the LoadAd call until Show, with no wait for an ad to arrive as in the SDK.
        /// </summary>
        public bool IsLoaded()
        {
            return loaded;
        }

        // Nobody is there to watch it, so the ad opens and closes at once.
        public void Show()
        {
            Console.WriteLine("AdMob interstitial: Show");
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            Console.WriteLine("AdMob interstitial: Destroy");
        }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            /// <summary>
            /// Each builder method ignores its argument, so requests carry none of them.
            /// </summary>
            public Builder AddTestDevice(string deviceId) => this;
            public Builder AddKeyword(string keyword) => this;
            public Builder SetGender(Gender gender) => this;
            public Builder SetBirthday(DateTime birthday) => this;
            public Builder TagForChildDirectedTreatment(bool tag) => this;
            public Builder AddExtra(string key, string value) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top
    }

    public enum Gender
    {
        Male
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId)
        {
            Console.WriteLine("Unity Ads: Initialize");
        }

        public static void Show()
        {
            Console.WriteLine("Unity Ads: Show");
        }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void start(string publisherId, int options)
        {
            Console.WriteLine("Heyzap: start");
        }
    }

    public static class HZInterstitialAd
    {
        public static void fetch()
        {
            Console.WriteLine("Heyzap: fetch");
        }

        public static void show()
        {
            Console.WriteLine("Heyzap: show");
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init()
        {
            Console.WriteLine("StartApp: init");
        }

        public static void loadAd()
        {
            Console.WriteLine("StartApp: loadAd");
        }

        public static void showAd()
        {
            Console.WriteLine("StartApp: showAd");
        }
    }
}
