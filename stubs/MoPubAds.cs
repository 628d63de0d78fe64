// Stand-in for the MoPub ads plug-in, not its code: no ad is served; it prints what it is asked.
using System;

public enum MoPubAdPosition { BOTTOM }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "start interstitial";
	public static string _interstitialOnExit = "exit interstitial";
	public static string _interstitialOnSelectionId = "selection interstitial";
	public static string _interstitialOnPause = "pause interstitial";
	public static string _interstitialOnGpEndId = "gameplay end interstitial";

	public static void loadAd(string adUnitId) { Console.WriteLine("Ad loaded: " + adUnitId); }
	public static void showAd(string adUnitId) { Console.WriteLine("Ad shown: " + adUnitId); }
	public static void initBanner(string adUnitId, MoPubAdPosition position) { Console.WriteLine("Banner set up: " + adUnitId + " at " + position); }
	public static void showBanner() { Console.WriteLine("Banner shown"); }
	public static void hideBanner() { Console.WriteLine("Banner hidden"); }
}
