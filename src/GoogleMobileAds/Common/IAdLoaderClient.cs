/*
 * Declares an ad loader that takes a request and reports, through events, either a failure or a
 * loaded custom native template ad.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    internal interface IAdLoaderClient
    {
        // Events
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Methods
        void LoadAd(AdRequest request);
    }
}
