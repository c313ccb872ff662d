// Stand-in for the Vungle SDK, not its code: no ad network is reachable here. A loaded placement
// is available until played; playing it prints one line.
using System.Collections.Generic;
using UnityEngine;

public static class Vungle
{
	static readonly HashSet<string> loaded = new HashSet<string>();

	public static void init(string appId, string[] placements)
	{
	}

	public static void loadAd(string placementID)
	{
		loaded.Add(placementID);
	}

	public static bool isAdvertAvailable(string placementID)
	{
		return loaded.Contains(placementID);
	}

	public static void playAd(string placementID)
	{
		if (loaded.Remove(placementID))
		{
			Engine.Print("ad: Vungle video " + placementID);
		}
	}
}
