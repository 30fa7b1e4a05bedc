/*
 * Once loadTimer seconds of unscaled time pass, even while paused, shows a crosspromo
 * interstitial, fetches the next one, and destroys itself.
 */
using UnityEngine;

public class GBNHZCrosspromoShow : MonoBehaviour {

	
	public float loadTimer = 1.0f;

	
	void Start()
	{
	}
	void Update () {
		loadTimer -= Time.unscaledDeltaTime;
		if (loadTimer < 0.0f)
		{
			Heyzap.HZInterstitialAd.ShowWithOptions (new Heyzap.HZShowOptions () {
				Tag = "crosspromo"
			});
			Heyzap.HZInterstitialAd.Fetch("crosspromo");
			Destroy(gameObject);
		}
	}
}
