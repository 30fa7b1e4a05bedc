using UnityEngine;

public class ReturnCostumer : MonoBehaviour {

	public ForGamburger FG;
	public CharControll CC;
	public GeneralTrigger GT;

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Scores the order first, then sends the customer away and removes the served tray.
	/// </summary>
	public void ReturnToCostumer()
	{
		FG.ReturnCostumers ();
		CC.WalkOverBitch ();
		Destroy (GT.ForYourGamburger);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
