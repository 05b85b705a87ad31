/*
 * Loads an ad for a request and reports the outcome through a failure event or a
 * custom-native-template-loaded event.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  internal interface IAdLoaderClient {
    event System.EventHandler<AdFailedToLoadEventArgs>
        OnAdFailedToLoad;

    event System.EventHandler<CustomNativeEventArgs>
        OnCustomNativeTemplateAdLoaded;

    void LoadAd(AdRequest request);
  }
}
