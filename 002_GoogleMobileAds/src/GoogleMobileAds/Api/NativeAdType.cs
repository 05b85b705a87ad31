/*
 * Kinds of native ad; a custom template is the only one.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
  public enum NativeAdType {
    CustomTemplate = 0
  }
}
