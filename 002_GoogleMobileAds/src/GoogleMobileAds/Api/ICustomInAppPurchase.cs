/*
 * Exposes a purchase's product ID and records how that purchase was resolved.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
  public interface ICustomInAppPurchase {
    string ProductId { get; }

    void RecordResolution(PurchaseResolutionType resolution);
  }
}
