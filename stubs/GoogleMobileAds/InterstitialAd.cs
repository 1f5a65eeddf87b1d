// Stand-in for the AdMob plug-in (GoogleMobileAds): interstitials whose every load fills; Show
// logs the unit shown and empties it until it is loaded again. Plus the types that the plug-in
// fragments in src/ name.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Destroy() => loaded = false;

        public void Show()
        {
            if (!loaded) return;
            Debug.Log("Ad shown: " + adUnitId);
            loaded = false;
        }
    }

    public class AdSize { }
    public enum AdPosition { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
