// Stand-in for the AppLovin SDK, not its code: no ad network is reachable here. A preloaded
// interstitial is ready until shown; showing it prints one line.
using UnityEngine;

public static class AppLovin
{
	static bool interstitial;

	public static void SetSdkKey(string sdkKey)
	{
	}

	public static void InitializeSdk()
	{
	}

	public static void PreloadInterstitial()
	{
		interstitial = true;
	}

	/// <summary>
	/// The game asks this before ShowInterstitial, so it answers for the preloaded interstitial.
	/// </summary>
	public static bool IsIncentInterstitialReady()
	{
		return interstitial;
	}

	public static void ShowInterstitial()
	{
		if (interstitial)
		{
			interstitial = false;
			Engine.Print("ad: AppLovin interstitial");
		}
	}
}
