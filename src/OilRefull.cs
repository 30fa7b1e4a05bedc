using UnityEngine;

public class OilRefull : MonoBehaviour {

	public GameObject[] Oil;

	public FryerCrudes FC;
	public Money M;

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Costs 20 money and adds 3 oil units; nothing happens when the player has less than 20.
	/// </summary>
	public void RefullOil()
	{
		if (M.YourMoney >= 20) {
			FC.oil += 3;
			Oil [1].SetActive (true);
			Oil [0].SetActive (false);
			M.YourMoney -= 20;
		}
	}

	public void Refull()
	{
		Oil [1].SetActive (false);
		Oil [0].SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
