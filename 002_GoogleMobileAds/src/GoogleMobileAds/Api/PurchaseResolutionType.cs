/*
 * Purchase outcomes: Failure is 0, then Success, Cancelled and InvalidProduct count 1 to 3.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
  public enum PurchaseResolutionType {
    Failure = 0,
    Success,
    Cancelled,
    InvalidProduct,
  }
}
