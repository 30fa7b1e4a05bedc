/*
 * Requests a rewarded Heyzap ad on Awake and shows it as soon as one is available between 1.5 and
 * 3.5 seconds later. Either way it ends the loading state on btn and destroys itself. When the ad
 * hides, the listener unpauses, adds 30 to the player's money and calls ButtonPause(false) on the
 * GameManager of CanvasGame.
 */
using UnityEngine;

public class GBNHZshowReward : MonoBehaviour {
	public GameObject btn;
	public int rewardType = 0;
    private bool isPause = false;
	
	private float t;
	private bool showOnEnable = true;
	private float loadtime = 3.5f;
	private float updatetime = 10000f ;
	// Use this for initialization
	void Awake () {
		loadtime = 3.5f;
		updatetime = 10000f;
		ShowReward();
	}

	void Start()
	{
		// Set a listener for when ads are shown and hidden.
		Heyzap.HZIncentivizedAd.AdDisplayListener adDisplayListener = delegate (string adState, string adTag) {
			if(adState.Equals("show")){
				PauseOn ();
			}
			if(adState.Equals("hide")){
				PauseOff ();
				// The reward is granted on hide, and the objects are found by name, so objects
				// named FirstPersonCharacter and CanvasGame must exist at that point.
				GameObject.Find("FirstPersonCharacter").GetComponent<Money>().YourMoney+=30;
				GameObject.Find("CanvasGame").GetComponent<GameManager>().ButtonPause (false);
				if(rewardType == 0){
				}
				if(rewardType == 1){
				}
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
		Heyzap.HZIncentivizedAd.SetDisplayListener (adDisplayListener);
	}

	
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
	
	public void  ShowReward()
	{
		t = loadtime;
		Heyzap.HZIncentivizedAd.Fetch();
	}
	void Update () {
		t -= Time.unscaledDeltaTime;
		// t starts at 3.5, so availability is polled every frame once 1.5 seconds have passed.
		if (t < 2.0f)
		{
			if (t < 0.0f)
			{
				btn.GetComponent<GBNHZbtnReward>().EndLoading();
				Destroy(this.gameObject);
			}
			
			if(Heyzap.HZIncentivizedAd.IsAvailable()){
				t = updatetime;
				Heyzap.HZIncentivizedAd.Show();
				btn.GetComponent<GBNHZbtnReward>().EndLoading();
				Destroy(this.gameObject);
			}
		}
	}
}
