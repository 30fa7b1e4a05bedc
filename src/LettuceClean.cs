using UnityEngine;

/// <summary>
/// Anything that enters the sink and stays there is replaced by clean lettuce after 10 seconds.
/// </summary>
public class LettuceClean : MonoBehaviour {

	public GameObject OnPlate;
	public float LettuceTimer;
	public bool Cleaning;

	public GameObject CleanLettuce;

	// Use this for initialization
	void Start () {
		
	}
	
	public void OnTriggerEnter (Collider Col) {
		
		// A new object entering restarts the timer and replaces the tracked object.
		OnPlate = Col.gameObject;
		Cleaning = true;
		LettuceTimer = 10;
	}

	public void OnTriggerExit(Collider Col)
	{
		OnPlate = null;
		Cleaning = false;
	}

	void Update()
	{
		if (Cleaning) {
			LettuceTimer = LettuceTimer - Time.deltaTime;
			if (LettuceTimer <= 0) {
				Cleaning = false;
				LettuceTimer = 0;
				Destroy (OnPlate);
				Instantiate (CleanLettuce);
			}
		}
	}
}
