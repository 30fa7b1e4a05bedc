/*
 * Runs a deep fryer: FryingGo starts a 20-second timer, and when it ends the object that last
 * entered the fryer's trigger is destroyed, a cooked prefab is spawned and one unit of oil is
 * used. Each frame the oil-level and frying visuals are redrawn from oil and Frying.
 */
using UnityEngine;

public class FryerCrudes : MonoBehaviour {

	public GameObject OnPlate;
	public float FryerTimer;
	public bool Frying;

	public GameObject FryingCrud;

	public float oil;
	public GameObject[] OilLevel;

	public GameObject[] DeepFryer;

	// Use this for initialization
	void Start () {
		
	}

	public void FryingGo()
	{
		Frying = true;
		FryerTimer = 20;
	}

	public void OnTriggerEnter(Collider Col)
	{
		OnPlate = Col.gameObject;
	}

	public void OnTriggerExit(Collider Col)
	{
		OnPlate = null;
	}

	// Update is called once per frame
	void Update () {
		// Both fryer visuals are cleared every frame and turned back on only while frying, both at
		// oil 2 or more and one at exactly 1.
		DeepFryer [0].SetActive (false);
		DeepFryer [1].SetActive (false);
		if (oil >= 2) {
			OilLevel [0].SetActive (true);

			if (Frying) {
				DeepFryer [0].SetActive (true);
				DeepFryer [1].SetActive (true);
			}
		}
		else if(oil == 1)
		{
			OilLevel [0].SetActive (false);
			OilLevel [1].SetActive (true);

			if (Frying) {
				DeepFryer [0].SetActive (false);
				DeepFryer [1].SetActive (true);
			}
		}
		else if(oil == 0)
		{
			OilLevel [0].SetActive (false);
			OilLevel [1].SetActive (false);

			if (Frying) {
				DeepFryer [0].SetActive (false);
				DeepFryer [1].SetActive (false);
			}
		}

		if (Frying) {
			FryerTimer = FryerTimer - Time.deltaTime;

			if (FryerTimer <= 0) {
				Frying = false;
				FryerTimer = 0;
				// OnPlate is cleared on trigger exit, so the destroyed object is whatever is still
				// inside the fryer.
				Destroy (OnPlate);
				Instantiate (FryingCrud);
				oil = oil - 1;
			}
		}
	}
}
