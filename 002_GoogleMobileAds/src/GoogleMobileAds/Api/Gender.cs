/*
 * Three gender values; Unknown is the enum's zero default.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
  public enum Gender {
    Unknown = 0,
    Male = 1,
    Female = 2,
  }
}
