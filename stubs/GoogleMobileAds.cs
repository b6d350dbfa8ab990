// Stand-in for Google's AdMob plugin: an interstitial loads when it has an ad unit id, and showing it prints a line.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class AdSize { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) => loaded = !string.IsNullOrEmpty(adUnitId);
		public bool IsLoaded() => loaded;
		public void Show()
		{
			if (!loaded) return;
			UnityEngine.Debug.Log("Interstitial shown: " + adUnitId);
			loaded = false;
		}
	}
}
