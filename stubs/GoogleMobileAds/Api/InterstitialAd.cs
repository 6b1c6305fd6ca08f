// Stand-in for the Google Mobile Ads Unity plugin's interstitial: no ad network is reachable here,
// so every load fails with a message, and nothing is ever loaded or shown.
using System;

namespace GoogleMobileAds.Api {
	public class InterstitialAd {
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		readonly string adUnitId;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad could be loaded for " + adUnitId + ": no ad network is reachable" });
		}

		public bool IsLoaded()
		{
			return false;
		}

		public void Show()
		{
		}
	}
}
