/*
 * Contract for a banner ad: create the view at an anchor or at coordinates, load it with a
 * request, then show, hide or destroy it, with lifecycle changes raised as events.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  internal interface IBannerClient {
    event System.EventHandler<System.EventArgs> OnAdLoaded;

    event System.EventHandler<AdFailedToLoadEventArgs>
        OnAdFailedToLoad;

    event System.EventHandler<System.EventArgs> OnAdOpening;

    event System.EventHandler<System.EventArgs> OnAdClosed;

    event System.EventHandler<System.EventArgs>
        OnAdLeavingApplication;

    void CreateBannerView(
        string adUnitId, AdSize adSize, AdPosition position);

    /// <summary>
    /// Places the banner at explicit x and y instead of an AdPosition anchor.
    /// </summary>
    void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

    void LoadAd(AdRequest request);

    void ShowBannerView();

    void HideBannerView();

    void DestroyBannerView();
  }
}
