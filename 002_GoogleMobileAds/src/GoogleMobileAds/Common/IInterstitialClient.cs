/*
 * Drives a full-screen ad: create it for an ad unit, load it with a request, check IsLoaded, then
 * show and finally destroy it, with lifecycle changes raised as events.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  internal interface IInterstitialClient {
    event System.EventHandler<System.EventArgs> OnAdLoaded;

    event System.EventHandler<AdFailedToLoadEventArgs>
        OnAdFailedToLoad;

    event System.EventHandler<System.EventArgs> OnAdOpening;

    event System.EventHandler<System.EventArgs> OnAdClosed;

    event System.EventHandler<System.EventArgs>
        OnAdLeavingApplication;

    void CreateInterstitialAd(string adUnitId);

    void LoadAd(AdRequest request);

    bool IsLoaded();

    void ShowInterstitial();

    void DestroyInterstitial();
  }
}
