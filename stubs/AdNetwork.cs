// Stand-in for the ad networks (AdMob, Chartboost, LeadBolt, Unity Ads): no ad is shown; each call
// prints which one would be.
using System.Collections;
using UnityEngine;

public static class AdNetwork {
	public static void loadAdNetwork () {
		Debug.Log ("Ads: load AdMob, Chartboost and LeadBolt");
	}

	public static void showAdMobInterstitial () {
		Debug.Log ("Ad: AdMob interstitial");
	}

	public static void showChartboost () {
		Debug.Log ("Ad: Chartboost interstitial");
	}

	public static void showLeadBoltInterstitial () {
		Debug.Log ("Ad: LeadBolt interstitial");
	}
}

public static class AdNetworkID_Android {
	public static void InitializeUnityAds (bool testMode) {
		Debug.Log ("Ads: initialize Unity Ads, test mode " + testMode);
	}

	/// <summary>
	/// Started as a coroutine by its callers.
	/// </summary>
	public static IEnumerator ShowUnityAds () {
		Debug.Log ("Ad: Unity Ads video");
		yield break;
	}
}
