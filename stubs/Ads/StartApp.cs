// Stand-in for the StartApp SDK, not its code: no ad network is reachable here. A loaded ad, and
// the splash after init, are ready until shown; showing one prints one line.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool splash;
		static bool loaded;

		public static void init()
		{
			splash = true;
		}

		public static void loadAd()
		{
			loaded = true;
		}

		public static void showAd()
		{
			if (loaded)
			{
				loaded = false;
				Engine.Print("ad: StartApp interstitial");
			}
		}

		public static void showSplash()
		{
			if (splash)
			{
				splash = false;
				Engine.Print("ad: StartApp splash");
			}
		}
	}
}
