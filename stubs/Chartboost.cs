// Stand-in written for this project for the ad network's SDK (ChartboostSDK): there is no network,
// so no ad is ever cached or shown and no event fires.
using System;

#pragma warning disable 67 // the events never fire: there is no network
namespace ChartboostSDK {
	public enum CBImpressionError {}

	public class CBLocation {
		public static CBLocation locationFromName(string name){ return new CBLocation(); }
	}

	public static class Chartboost {
		public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial, didCacheInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static bool hasInterstitial(CBLocation location){ return false; }
		public static void cacheInterstitial(CBLocation location){}
		public static void showInterstitial(CBLocation location){}
	}
}
