/*
 * Creates a random burger order and scores the burger the player builds against it. Generate fills
 * Inridients with a fixed bottom bun, meat and top bun around random middle layers, shows the
 * order as spawned samples plus a random drink, and allocates YourHamburger for GeneralTrigger to
 * fill. ReturnCostumers compares the two arrays slot by slot, pays out through Money and then
 * clears the order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ForGamburger : MonoBehaviour {
	public Ingr[] Inridients;
	public Ingr[] YourHamburger;
	public int BurgerPoints;
	public List<int> Randompoints;
	public Text Points;

	public GameObject[] InridientsG;
	public List<GameObject> randomBurger;
	public GameObject[] InstSample;
	public GameObject GamburgerSample;
	public GameObject[] Lemonade;
	public GameObject[] ForDel;

	public Money M;
	public GameManager GM;

	public Ingr GetTop()
	{
		return Inridients[Inridients.Length - 1];
	}

	public Ingr GetDown()
	{
		return Inridients[0];
	}

	// Use this for initialization
	void Start () {
		
	}

	public void Generate() {
		BurgerPoints = 0;
		GamburgerSample.SetActive (true);

		Inridients = new Ingr[7];

		// The int overload of Random.Range excludes its upper bound, so each random layer is one
		// of the values 2 to 6.
		Ingr randomSearch = (Ingr)Random.Range(2, 7);
		Inridients [1] = randomSearch;
		Debug.Log (randomSearch);
		Inridients[1]  = (Ingr)Random.Range(2, 7); 
		Inridients [3] = (Ingr)Random.Range(2, 7);
		Inridients [4] = (Ingr)Random.Range(2, 7);
		Inridients [5] = (Ingr)Random.Range(2, 7);

		Inridients [2] = Ingr.Meat;
		Inridients [0] = Ingr.BulkaDno;
		Inridients [6] = Ingr.BulkaTopchik;

		// Each ingredient's enum value doubles as its index into the InridientsG prefab array.
		randomBurger.Add (InridientsG[(int)Inridients[1]]);
		randomBurger.Add (InridientsG[(int)Inridients[2]]);
		randomBurger.Add (InridientsG[(int)Inridients[3]]);
		randomBurger.Add (InridientsG[(int)Inridients[4]]);
		randomBurger.Add (InridientsG[(int)Inridients[5]]);

		// Samples are placed in reverse, so slot 1 sits at InstSample[4] and slot 5 at
		// InstSample[0].
		ForDel [0] = Instantiate(randomBurger[0], InstSample[4].transform.position, InstSample[0].transform.rotation);
		ForDel [1] = Instantiate(randomBurger[1], InstSample[3].transform.position, InstSample[0].transform.rotation);
		ForDel [2] = Instantiate(randomBurger[2], InstSample[2].transform.position, InstSample[0].transform.rotation);
		ForDel [3] = Instantiate(randomBurger[3], InstSample[1].transform.position, InstSample[0].transform.rotation);
		ForDel [4] = Instantiate(randomBurger[4], InstSample[0].transform.position, InstSample[0].transform.rotation);



		Lemonade [Random.Range (0, 4)].SetActive (true);

		YourHamburger = new Ingr[7];
	}

	public void ReturnCostumers()
	{
		// Each of the 7 slots adds 1 on a match and takes 1 otherwise; 5 matches and 2 misses give
		// +3, on top of drink and fries points GeneralTrigger already added.
		for (int i = 0; i < Inridients.Length; i++) 
		{
			if (Inridients [i] == YourHamburger [i])
			{
				BurgerPoints = BurgerPoints + 1;
			} 
			else 
			{
				BurgerPoints = BurgerPoints - 1;
			}
		}

		GamburgerSample.SetActive (false);
		for (int i = 0; i < ForDel.Length; i++) 
		{
			Destroy (ForDel [i]);
		}
		// Points pay 10 each, so 4 points give 40; a total of 2 or less also counts one angry
		// customer.
		M.YourMoney = M.YourMoney + BurgerPoints*10;
		if (BurgerPoints <= 2) {
			M.AngryCustumers = M.AngryCustumers + 1;
			GM.SoundPlay ("No");
		} else {
			GM.SoundPlay ("Ok");
		}
		BurgerPoints = 0;
		Inridients = null;
		YourHamburger = null;
		randomBurger.Clear ();
	}

	// Update is called once per frame
	void Update () {

	}
}
