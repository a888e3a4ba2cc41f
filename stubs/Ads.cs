// Stand-ins for the two ad SDKs, not the SDKs: Unity Ads (UnityEngine.Advertisements) and the AdMob
// plug-in (admob). Only the members AdsScript calls. No ad is fetched: showing one puts it on the
// screen, and every request succeeds at once.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		/// <summary>What the next Show reports; a test may set Skipped or Failed.</summary>
		public static ShowResult nextResult = ShowResult.Finished;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId) { initialized = true; }

		public static bool IsReady() { return initialized; }

		public static void Show(string zoneId, ShowOptions options)
		{
			Engine.screen.Add("ad: rewarded video (" + zoneId + ")");
			ShowResult result = nextResult;
			nextResult = ShowResult.Finished;
			options?.resultCallback?.Invoke(result);
		}

		internal static void Reset()
		{
			initialized = false;
			nextResult = ShowResult.Finished;
		}
	}
}

namespace admob
{
	public delegate void AdmobEventHandler(string eventName, string msg);

	public static class AdmobEvent
	{
		public const string onAdLoaded = "onAdLoaded";
		public const string onAdFailedToLoad = "onAdFailedToLoad";
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { BOTTOM_CENTER }

	public class Admob
	{
		static Admob instance;
		public event AdmobEventHandler interstitialEventHandler;
		public event AdmobEventHandler bannerEventHandler;

		public static Admob Instance() { return instance ??= new Admob(); }

		internal static void Reset() { instance = null; }

		public void initAdmob(string bannerId, string interstitialId) { }

		public void loadInterstitial() { interstitialEventHandler?.Invoke(AdmobEvent.onAdLoaded, "interstitial"); }

		public void showInterstitial() { Engine.screen.Add("ad: interstitial"); }

		public void showBannerRelative(AdSize size, AdPosition position, int marginY)
		{
			Engine.screen.Add("ad: banner");
			bannerEventHandler?.Invoke(AdmobEvent.onAdLoaded, "banner");
		}
	}
}
