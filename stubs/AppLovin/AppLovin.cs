// Stand-in for the AppLovin SDK's Unity plugin: no ad network is reachable here, so no interstitial
// is ever preloaded, and showing one shows nothing.
public class AppLovin {
	public static bool HasPreloadedInterstitial()
	{
		return false;
	}

	public static void ShowInterstitial()
	{
	}
}
