// Stand-in for the ad service, not the service itself: no ads are shown or loaded, each call is
// only logged. The ad unit names are plain names, not real ids.
using UnityEngine;

public static class MoPubAds
{
	public static string _interstitialOnStartId = "interstitial-on-start";
	public static string _interstitialOnSelectionId = "interstitial-on-selection";
	public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end";
	public static string _locMainMenuScene = "MainMenu";
	public static string _locSelectionScene = "Selection";
	public static string _locGameOver = "GameOver";

	public static void hideBanner(bool hide)
	{
		Debug.Log("MoPubAds.hideBanner " + hide);
	}

	public static void loadAd(string id, string location)
	{
		Debug.Log("MoPubAds.loadAd " + id + " at " + location);
	}
}
