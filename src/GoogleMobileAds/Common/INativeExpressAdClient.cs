/*
 * Declares a native express ad client. It creates a view for an ad unit with a size and position,
 * loads it with a request, and shows, hides or destroys it. It raises events for loading, failure,
 * opening, closing and leaving the application, the same shape as the banner client.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    internal interface INativeExpressAdClient
    {
        // Events
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<EventArgs> OnAdOpening;

        // Methods
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
        void DestroyNativeExpressAdView();
        void HideNativeExpressAdView();
        void LoadAd(AdRequest request);
        void ShowNativeExpressAdView();
    }
}
