// Stand-in for the ConsoliAds ad SDK: not it. No ad, banner or store page is shown; each call
// writes one Debug.Log line naming the call and its argument.
using UnityEngine;

namespace ConsoliServices
{
	public static class ConsoliGSSUtills
	{
		public static void logScreen(string screen)
		{
			Debug.Log("ConsoliGSSUtills.logScreen(" + screen + ")");
		}

		public static void showBanner()
		{
			Debug.Log("ConsoliGSSUtills.showBanner()");
		}

		public static void showAd(int sceneIndex)
		{
			Debug.Log("ConsoliGSSUtills.showAd(" + sceneIndex + ")");
		}
	}

	public class ConsoliAds
	{
		public static readonly ConsoliAds Instance = new ConsoliAds();

		// The store address, set by the host.
		public string rateUsURL;

		public void LogScreen(string screen)
		{
			Debug.Log("ConsoliAds.LogScreen(" + screen + ")");
		}

		public string RateUsURL()
		{
			Debug.Log("ConsoliAds.RateUsURL()");
			return rateUsURL;
		}
	}
}
