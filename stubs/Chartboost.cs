// Stand-in for the secondary ad network's SDK (ChartboostSDK): there is no network here, so no ad is
// ever cached or shown and none of its events ever fires.
using System;

#pragma warning disable 67 // the events never fire: there is no network
namespace ChartboostSDK {
	public enum CBImpressionError { Internal, NoAdFound }

	public class CBLocation {
		public readonly string name;
		CBLocation(string name){ this.name = name; }
		public static CBLocation locationFromName(string name){ return new CBLocation(name); }
	}

	public static class Chartboost {
		public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial, didCacheInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static bool hasInterstitial(CBLocation location){ return false; }
		public static void cacheInterstitial(CBLocation location){}
		public static void showInterstitial(CBLocation location){}
	}
}
