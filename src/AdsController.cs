using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the AdMob interstitial every ShowEvery game overs and shop openings. The first instance
/// is kept across scene loads, so the count goes on over restarts; a later one destroys itself.
/// The ad unit id is the one ReadFromTxt fetched.
/// </summary>
public class AdsController : MonoBehaviour {

	public static AdsController instance;

	public int ShowEvery = 3;
	private int Count;
	private InterstitialAd interstitial;

	void Awake(){
		DontDestroyOnLoad (gameObject);
		if (!instance) instance = this;
		else DestroyObject (gameObject);
	}

	public void counter(){
		Count++;
		if (Count % ShowEvery == 0) {
			showAdMobIntertitial ();
		} else if (interstitial == null || !interstitial.IsLoaded ()) {
			RequestInterstitial ();
		}
	}

	/// <summary>
	/// Shows the loaded interstitial, then loads the next. A bought NoAds shows and loads nothing.
	/// </summary>
	public void showAdMobIntertitial(){
		if (PlayerPrefs.GetInt ("NoAds") == 1) {
			return;
		}
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		RequestInterstitial ();
	}

	void RequestInterstitial(){
		interstitial = new InterstitialAd (ReadFromTxt.instance._Interstitial);
		interstitial.LoadAd (new AdRequest ());
	}
}
