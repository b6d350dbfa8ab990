/*
 * Initializes Unity Ads at Start, exposes itself through the static instance set in Awake, and
 * sets net from a single web request. ShowRewardedAd plays the rewardedVideo placement when it is
 * ready, and otherwise calls AdsController.instance.showAdMobIntertitial.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;


public class UnityAds : MonoBehaviour {

	public static UnityAds instance;

	private string gameID = "YOUR_GAME_ID"; // replace with your Game ID
	[HideInInspector]
	public bool net;

	void Awake(){
		// Each Awake overwrites instance, so the last object to wake is the one reachable.
		instance = this;
	}

	IEnumerator checkInternetConnection(){
		WWW www = new WWW ("http://google.com");
		yield return www;
		// net stays false until the request completes, and becomes true only if the request ends
		// without an error.
		if (www.error != null) {
			net = false;
		} else {
			net = true;
		}
	}

	void Start () {
		Advertisement.Initialize (gameID);

		StartCoroutine (checkInternetConnection ());
	}

	public void Check(){
	}

	public void ShowRewardedAd() {
		if (Advertisement.IsReady("rewardedVideo")) {
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show("rewardedVideo", options);
		}
		else{
			AdsController.instance.showAdMobIntertitial();
		}
	}

	private void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}
}
