// Stand-in for the AdMob plug-in (namespace admob), not its code: no ad network is reachable
// here. A loaded interstitial is ready until shown; each ad shown prints one line, and the native
// banners on screen are kept by name.
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
	public class AdSize
	{
		public int width;
		public int height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class AdPosition
	{
		public const int TOP_LEFT = 1;
		public const int TOP_CENTER = 2;
		public const int MIDDLE_RIGHT = 6;
	}

	public class Admob
	{
		static Admob instance;

		bool interstitial;

		/// <summary>
		/// The native banners shown and not removed, by name.
		/// </summary>
		public readonly List<string> banners = new List<string>();

		public static Admob Instance()
		{
			return instance ?? (instance = new Admob());
		}

		public void initAdmob(string bannerID, string fullID)
		{
		}

		public void loadInterstitial()
		{
			interstitial = true;
		}

		public bool isInterstitialReady()
		{
			return interstitial;
		}

		public void showInterstitial()
		{
			if (interstitial)
			{
				interstitial = false;
				Engine.Print("ad: AdMob interstitial");
			}
		}

		public void showNativeBannerRelative(AdSize size, int position, int marginY, string instanceID, string nativeName)
		{
			banners.Remove(nativeName);
			banners.Add(nativeName);
			Engine.Print("ad: AdMob native banner " + nativeName);
		}

		public void removeNativeBanner(string nativeName)
		{
			banners.Remove(nativeName);
		}
	}
}
