// Stand-in for Unity Ads (UnityEngine.Advertisements), not its code: no ad network is reachable
// here. Initialising makes an ad ready; showing it uses it up and prints one line.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;

		public static void Initialize(string gameId)
		{
			ready = true;
		}

		public static bool IsReady()
		{
			return ready;
		}

		public static void Show()
		{
			if (ready)
			{
				ready = false;
				Engine.Print("ad: Unity Ads video");
			}
		}
	}
}
