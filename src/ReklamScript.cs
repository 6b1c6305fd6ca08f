using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Interstitial ads between screens ("InsterstitialGoster": show the interstitial). Each call shows
/// the interstitial that has loaded, if any, then requests the next one.
/// </summary>
public static class ReklamScript {
	const string InterstitialAdUnitId = "ca-app-pub-3940256099942544/1033173712";
	static InterstitialAd interstitial;

	public static void InsterstitialGoster()
	{
		if (interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		RequestInterstitial();
	}

	static void RequestInterstitial()
	{
		interstitial = new InterstitialAd(InterstitialAdUnitId);
		interstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Interstitial failed to load: " + args.Message);
	}
}
