/*
 * Starts Heyzap with automatic fetching off, so it fetches the first interstitial itself; testAds
 * opens the test suite.
 */
using UnityEngine;
using Heyzap;

public class GBNHZinit : MonoBehaviour {

	public bool testAds = false;
	void Start () {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_DISABLE_AUTOMATIC_FETCHING);
		Debug.Log("HEYZAP IS LOADED");

		if(testAds){
			HeyzapAds.ShowMediationTestSuite ();
		}
		HZInterstitialAd.Fetch();
	}
}
