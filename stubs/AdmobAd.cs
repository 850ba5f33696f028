// Stand-in for the ad plug-in: it shows no ad and calls no network; each call writes one log line
// that says what was asked.
using UnityEngine;

public class AdmobAd {

	static readonly AdmobAd one = new AdmobAd();

	public static AdmobAd Instance() { return one; }

	public void LoadInterstitialAd(bool value) { Debug.Log ("AdmobAd: load interstitial " + value); }

	public void ShowInterstitialAd() { Debug.Log ("AdmobAd: show interstitial"); }
}
