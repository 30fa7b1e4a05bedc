/*
 * Drives a griddle switch that flips its ON/OFF visuals and, when turned on, starts a 25-second
 * cook of whatever object was handed to it through OldObject. At 15 seconds left the raw object is
 * swapped for a fried copy at Anchor, and at zero the cycle resets.
 */
using UnityEngine;

public class CutletButton : MonoBehaviour {

	public GameObject ON;
	public GameObject OFF;
	public bool OnOff;

	public bool IsCooking;
	public bool IsDone;

	public GameObject OldObject;
	public GameObject CutletFried;
	public GameObject Anchor;
	public float FilledCutletTimer;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void Switcher () {
		if(OnOff)
		{
			OFF.SetActive (true);
			ON.SetActive (false);
			OnOff = false;
		}
		else
		{
			OFF.SetActive (false);
			ON.SetActive (true);
			OnOff = true;
			Cooking ();
		}
	}

	public void Cooking()
	{
		
		// The timer keeps falling below zero while idle, so a new cook can only start once the
		// previous one has run out.
		if(FilledCutletTimer <= 0)
		{
			FilledCutletTimer = 25;
			IsCooking = true;
		}
	}

	void Update()
	{
		FilledCutletTimer = FilledCutletTimer - Time.deltaTime;
		if (IsCooking) 
		{
			if (OldObject != null) 
			{
				// Worked example: a cook starts at 25, so the fried copy appears after 10 seconds
				// and the cycle ends 15 seconds later.
				if (FilledCutletTimer <= 15) 
				{
					if (!IsDone) 
					{	
						Destroy (OldObject);
						OldObject = Instantiate (CutletFried, Anchor.transform.position, Quaternion.identity);
						IsDone = true;
					}
					// At the end a switch still ON turns itself off; one switched off stays off.
					if (FilledCutletTimer <= 0) {
						if (Anchor.GetComponent<Anchor> ().OnPlate != null) 
						{
							Destroy (OldObject);
						}
						IsCooking = false;
						OldObject = null;
						IsDone = false;
						if (OnOff) {
							Switcher ();
						}
					}
				}
			}
		}
	}
	 

}
