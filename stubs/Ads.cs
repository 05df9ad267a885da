// Stand-ins for the three ad networks' SDKs (Google Mobile Ads, Heyzap, StartApp): no ad is fetched;
// a shown ad prints one line naming its network.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class InterstitialAd
	{
		public InterstitialAd (string adUnitId) { }
		public void LoadAd (AdRequest request) { }
		/// <summary>
		/// Prints even without LoadAd; AdMob shows only a loaded ad.
		/// </summary>
		public void Show () { Debug.Log ("ad: AdMob interstitial"); }
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void start (string publisherId, int flags) { }
	}

	public static class HZInterstitialAd
	{
		public static void fetch () { }
		public static void show () { Debug.Log ("ad: Heyzap interstitial"); }
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init () { }
		public static void loadAd () { }
		public static void showAd () { Debug.Log ("ad: StartApp interstitial"); }
	}
}
