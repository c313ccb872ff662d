// Stand-in for the Heyzap SDK, not its code: no ad network is reachable here. A fetched
// interstitial is available until shown; showing it prints one line.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options)
		{
		}
	}

	public static class HZInterstitialAd
	{
		static bool available;

		public static void Fetch()
		{
			available = true;
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			if (available)
			{
				available = false;
				Engine.Print("ad: Heyzap interstitial");
			}
		}
	}
}
