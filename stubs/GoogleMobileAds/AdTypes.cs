// Stand-in for the ad SDK, which can't be had here: the three types that the plugin's client
// interfaces name. Nothing in the project calls an ad client, so they carry no members.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
