// Stand-ins for the ad, analytics and offer-wall SDKs (RevMob, Chartboost, Tapjoy, StartApp,
// Flurry; not their code): there are no ad or analytics services here, so each call prints one
// line with its arguments and does nothing else.
using System;
using UnityEngine;

public class RevMobBanner
{
	public void Show() { Console.WriteLine("RevMobBanner.Show"); }
	public void Hide() { Console.WriteLine("RevMobBanner.Hide"); }
}

public static class TapjoyPlugin
{
	public static void GetTapPoints() { Console.WriteLine("TapjoyPlugin.GetTapPoints"); }
	public static void ShowOffers() { Console.WriteLine("TapjoyPlugin.ShowOffers"); }
	public static void HideDisplayAd() { Console.WriteLine("TapjoyPlugin.HideDisplayAd"); }
}

public class NerdFlurry
{
	public void StartSession(string apiKey) { Console.WriteLine("NerdFlurry.StartSession " + apiKey); }
	public void LogEvent(string eventName, bool timed) { Console.WriteLine("NerdFlurry.LogEvent " + eventName + " " + timed); }
	public void EndSession() { Console.WriteLine("NerdFlurry.EndSession"); }
}

namespace Chartboost
{
	public static class CBBinding
	{
		public static void init() { Console.WriteLine("CBBinding.init"); }
		public static void cacheMoreApps() { Console.WriteLine("CBBinding.cacheMoreApps"); }
		public static void showMoreApps() { Console.WriteLine("CBBinding.showMoreApps"); }
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd() { Console.WriteLine("StartAppWrapper.loadAd"); }
		public static void showAd() { Console.WriteLine("StartAppWrapper.showAd"); }

		/// <summary>With true, the app exits once the ad is closed.</summary>
		public static void showAd(bool exitAfterAd)
		{
			Console.WriteLine("StartAppWrapper.showAd " + exitAfterAd);
			if (exitAfterAd) Application.Quit();
		}
	}
}
