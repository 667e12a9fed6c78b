// Stand-in for the AdMob ads plug-in: no network and no real ads. It prints what a player would
// see: a banner that shows, an interstitial that loads when requested and shows once.
using System;

public enum AdMobBanner { SmartBannerPortrait }
public enum AdMobLocation { TopCenter }

public static class AdMob
{
	static bool interstitialLoaded;

	public static void init (string androidPublisherId, string iosPublisherId) { }

	public static void createBanner (string iosUnitId, string androidUnitId, AdMobBanner type, AdMobLocation location)
	{
		Console.WriteLine ("Ad: banner " + type + " shows at " + location);
	}

	public static void requestInterstital (string androidUnitId, string iosUnitId)
	{
		interstitialLoaded = true;
		Console.WriteLine ("Ad: interstitial loaded");
	}

	public static bool isInterstitalReady () { return interstitialLoaded; }

	public static void displayInterstital ()
	{
		interstitialLoaded = false;
		Console.WriteLine ("Ad: interstitial shows");
	}
}
