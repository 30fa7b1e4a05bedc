/*
 * Schedules Heyzap interstitials: Update counts t down in unscaled time and shows an ad once t
 * drops below zero, then waits updatetime again. The display listener pauses time and sound while
 * an ad shows, and fetches the next ad when it hides.
 */
using UnityEngine;
using Heyzap;

public class GBNHZshow : MonoBehaviour {
	public float t;
	public bool showOnEnable = true;
	public float loadtime = 1f;
	public float updatetime = 120f;
	private bool isPause = false;	

	void Awake ()
	{
		// Set a listener for when ads are shown and hidden.
		HZInterstitialAd.AdDisplayListener adDisplayListener = delegate (string adState, string adTag) {
			if(adState.Equals("show")){
				PauseOn ();
			}
			if(adState.Equals("hide")){
				PauseOff ();
				HZInterstitialAd.Fetch();
			}
			if(adState.Equals("click")){
				
			}
			if(adState.Equals("failed")){
				
			}
			if(adState.Equals("available")){
				
			}
			if(adState.Equals("fetch_failed")){
				
			}
			if(adState.Equals("audio_starting")){
				
			}
			if(adState.Equals("audio_finished")){
				
			}
		};
		HZInterstitialAd.SetDisplayListener (adDisplayListener);
	}
	void OnEnable()
	{
		t = updatetime;
		if(showOnEnable){
			Show ();
		}
		HZInterstitialAd.Fetch();
	}
	/// <summary>
	/// Remembers whether the game was already paused, so PauseOff restores that state instead of
	/// unpausing it.
	/// </summary>
	void PauseOn(){
		if (Time.timeScale == 0f)
		{
			isPause = true;
		}
		Time.timeScale = 0f;
		AudioListener.volume = 0f;
	}
	void PauseOff(){
		Time.timeScale = 1f;
		if (isPause == true)
		{
			Time.timeScale = 0f;
			isPause = false;
		}
		AudioListener.volume = 1f;
	}
	public void Show()
	{
		Debug.Log("Show ADS");
		t = loadtime;
	}
	public void ShowNow(){
		Debug.Log("Show ADS");
		if(HZInterstitialAd.IsAvailable()){
			t = updatetime;
			HZInterstitialAd.Show();
		}
	}
	void Update () {
		t -= Time.unscaledDeltaTime;
		if (t < 0.0f)
		{
			if(HZInterstitialAd.IsAvailable()){
				t = updatetime;
				HZInterstitialAd.Show();
			}
			// With loadtime 1, checks start 1 second after Show and stop once t is below -1.2,
			// about 2.2 seconds in, if no ad was ready.
			if (t < -loadtime*1.2f)
			{
				t = updatetime;
			}
		}
	}
	
}
