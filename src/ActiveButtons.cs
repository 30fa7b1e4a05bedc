/*
 * Runs a drink machine: Switcher flips the ON/OFF indicators and, when switching on, calls Cooking
 * to start a 15-second fill if any drink flag is set. Update counts down, and at zero, with a cup
 * in OldObject, swaps the cup for the filled prefab of each set flag and switches the machine off.
 */
using UnityEngine;

public class ActiveButtons : MonoBehaviour {
	public GameObject ON;
	public GameObject OFF;
	public bool OnOff;
	public bool Coffee;
	public bool Water;
	public bool Grape;
	public bool Sprite;
	public bool Lemonade;
	public bool IsCooking;
	public bool IsDone;
	public GameObject OldObject;
	public GameObject CoffeeFull;
	public GameObject WaterFull;
	public GameObject GrapeFull;
	public GameObject SpriteFull;
	public GameObject LemonadeFull;
	public GameObject Anchor;
	public float FilledWaterTimer;
	// Use this for initialization
	void Start () {

	}
	public void Switcher()
	{
		if(OnOff == true)
		{
			OFF.SetActive(true);
			ON.SetActive(false);
			OnOff = false;
		}
		else
		{
			OFF.SetActive(false);
			ON.SetActive(true);
			OnOff = true;
			Cooking();
		}
	}
	public void Cooking()
	{
		if(Coffee == true || Water == true || Grape == true || Sprite == true || Lemonade == true)
		{
			// Only an expired timer is reset, so switching on again mid-fill keeps the remaining
			// time.
			if(FilledWaterTimer <= 0f)
			{
				FilledWaterTimer = 15f;
				IsCooking = true;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Runs even when idle, which keeps the timer below zero between fills so Cooking can start
		// again.
		FilledWaterTimer -= Time.deltaTime;
		if(IsCooking && OldObject != null)
		{
			if(Coffee == true || Water == true || Grape == true || Sprite == true || Lemonade == true)
			{
				if(FilledWaterTimer <= 0f)
				{
					Destroy(OldObject);
					if(Coffee)
					{
						Instantiate(CoffeeFull);
					}
					if(Water)
					{
						Instantiate(WaterFull);
					}
					if(Grape)
					{
						Instantiate(GrapeFull);
					}
					if(Sprite)
					{
						Instantiate(SpriteFull);
					}
					if(Lemonade)
					{
						Instantiate(LemonadeFull);
					}
					IsCooking = false;
					OldObject = null;
					// Only a switch still ON is flipped, to OFF, so cooking is not restarted.
					if(OnOff)
					{
						Switcher();
					}
				}
			}
		}
	}
}
