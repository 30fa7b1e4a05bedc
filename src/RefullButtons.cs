using UnityEngine;

public class RefullButtons : MonoBehaviour {

	public GameObject WhatRefull;
	public GameObject DeliteThis;
	public int RefullCost;

	public Money M;
	public GameManager GM;

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Replaces the stocked item with a fresh copy only when the player can pay the full cost.
	/// </summary>
	public void Refull()
	{
		if (M.YourMoney >= RefullCost) {
			Destroy (DeliteThis);
			// Keeps the new copy so the next refill replaces it.
			DeliteThis = Instantiate (WhatRefull);
			M.YourMoney -= RefullCost;
			GM.SoundPlay ("Ok");
		} else {
			GM.SoundPlay ("No");
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
