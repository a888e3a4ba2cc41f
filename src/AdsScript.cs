/*
 * Runs two ad networks: banners and interstitials through the admob wrapper, and rewarded videos
 * through Unity Ads. Awake keeps a single instance, attaches the admob load handlers and starts
 * both networks. Update retries loading every ten seconds. The event handlers set the ready flags
 * that showAd and showRewardedAd clear. A finished rewarded video grants one tip through
 * WordSceneManager.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsScript : MonoBehaviour {

	/// <summary>
	/// Seconds since an ad was last shown. Update adds frame time, and showing an ad or finishing a
	/// rewarded video resets it to zero.
	/// </summary>
	public float timeFromLastAd;

	bool readyToShowInterstitial;
	bool readyToShowRewardedVideo;
	bool bannerLoaded;

	/// <summary>
	/// Counts up to the ten-second polling interval in Update and is then reset.
	/// </summary>
	float timer = 0;

	/// <summary>
	/// Built in initUnityAds so rewarded video results reach HandleUnityAdShowResult. It stays null
	/// until Unity Ads is supported and the device is online.
	/// </summary>
	ShowOptions options;

	public static AdsScript instance = null;

	private void Awake()
	{
		// A duplicate destroys itself before subscribing handlers, so admob events are not handled
		// twice.
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
			return;
		}

		if (instance == null)
		{
			instance = this;
		}

		initUnityAds();

		admob.Admob.Instance ().interstitialEventHandler += onInterstitialEvent;
		admob.Admob.Instance ().bannerEventHandler += onBannerEvent;

		admob.Admob.Instance ().initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_INTERSTITIAL_UNIT_ID");

		Application.targetFrameRate = 30;
	}
		

	void Update()
	{
		timer += Time.deltaTime;
		timeFromLastAd += Time.deltaTime;
		// Every ten seconds: mark the rewarded video ready if Unity Ads reports ready, otherwise
		// retry initialisation, and request an interstitial and a banner if neither has loaded
		// yet.
		if (timer > 10)
		{
			if (Advertisement.IsReady())
			{
				readyToShowRewardedVideo = true;
			}
			else 
			{
				initUnityAds();
			}
			if (!readyToShowInterstitial)
			{
				RequestInterstitial();
			}
			if (!bannerLoaded)
			{
				RequestBanner();
			}
			timer = 0;
		}
	}

	void initUnityAds()
	{
		if (Advertisement.isSupported && HasInternetConnection())
		{
			Advertisement.Initialize("UNITY_ADS_GAME_ID");
			options = new ShowOptions();
			options.resultCallback = HandleUnityAdShowResult;
		}
	}


	public void RequestBanner()
	{
		if (HasInternetConnection())
		{
			// bannerLoaded is set only later, when onBannerEvent reports onAdLoaded.
			admob.Admob.Instance ().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0);
		}
	}
			
	void RequestInterstitial()
	{
		// Skips loading while a loaded interstitial is still waiting to be shown.
		if (HasInternetConnection() && !readyToShowInterstitial)
		{
			admob.Admob.Instance ().loadInterstitial ();
		}
	}

	public bool HasInternetConnection()
	{
		return (Application.internetReachability != NetworkReachability.NotReachable);
	}

	void onInterstitialEvent(string eventName, string msg) 
	{
		Debug.Log("handler onInterstitialEvent---" + eventName + "   " + msg);
		// Only onAdLoaded sets the flag; showAd clears it.
		if (eventName == admob.AdmobEvent.onAdLoaded)
		{
			readyToShowInterstitial = true;
		}
	}

	void onBannerEvent(string eventName, string msg) 
	{
		Debug.Log("handler onBannerEvent---" + eventName + "   " + msg);
		if (eventName == admob.AdmobEvent.onAdLoaded) 
		{
			bannerLoaded = true;
		} 
		else if (eventName == admob.AdmobEvent.onAdFailedToLoad) 
		{
			bannerLoaded = false;
		}
	}

	public void showAd()
	{
		// Does nothing until an interstitial has loaded. The flag is cleared first, so the
		// following RequestInterstitial call is allowed to load the next one.
		if (readyToShowInterstitial)
		{
			readyToShowInterstitial = false;
			timeFromLastAd = 0;
			admob.Admob.Instance ().showInterstitial ();
			RequestInterstitial();
		}
	}

	public void showRewardedAd()
	{
		// Checks Unity Ads directly rather than the flag. The flag cleared here is set again by
		// Update within ten seconds.
		if(Advertisement.IsReady())
		{
			readyToShowRewardedVideo = false;
			Advertisement.Show("rewardedVideoZone", options);
			timeFromLastAd = 0;
		}
	}

	public bool isReadyToShowRewardedAd()
	{
		return readyToShowRewardedVideo;
	}

	public bool isReadyToShowInterstitial()
	{
		return readyToShowInterstitial;
	}

	void HandleUnityAdShowResult(ShowResult result) 
	{
		switch (result)
		{
			// Only a finished video grants a tip; skipped or failed videos are just logged.
			case ShowResult.Finished:
				WordSceneManager.instance.addTips(1);
				timeFromLastAd = 0;
				break;
			case ShowResult.Skipped:
				Debug.LogWarning("Video was skipped.");
				break;
			case ShowResult.Failed:
				Debug.LogError("Video failed to show.");
				break;
		}
	}
}
