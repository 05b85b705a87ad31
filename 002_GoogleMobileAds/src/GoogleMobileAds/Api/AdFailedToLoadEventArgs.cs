/*
 * Event arguments that pass one settable Message string to a handler.
 */
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}
}
