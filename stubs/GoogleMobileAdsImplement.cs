// Stand-in for the AdMob wrapper: it shows no ad and prints that an interstitial was asked for.
using UnityEngine;

public class GoogleMobileAdsImplement : MonoBehaviour {
	void ShowInterstitial(){
		Debug.Log("Ads: interstitial asked for, none shown");
	}
}
