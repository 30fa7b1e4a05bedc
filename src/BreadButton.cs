/*
 * Runs a toaster: switching on starts a 20-second timer, after 10 seconds the bread in OldObject
 * is swapped for BreadFried at the Anchor, and at zero the cycle resets and the switch turns
 * itself off.
 */
using UnityEngine;

public class BreadButton : MonoBehaviour {
	public GameObject ON;
	public GameObject OFF;
	public bool OnOff;
	public bool IsCooking;
	public bool IsDone;
	public GameObject OldObject;
	public GameObject BreadFried;
	public GameObject Anchor;
	public float FilledBreadTimer;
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
		if(FilledBreadTimer <= 0f)
		{
			FilledBreadTimer = 20f;
			IsCooking = true;
		}
	}

	// Update is called once per frame
	void Update () {
		FilledBreadTimer -= Time.deltaTime;
		if(IsCooking && OldObject != null)
		{
			// IsDone limits the swap to one per cycle, and the new bread becomes OldObject so the
			// finish step can remove it.
			if(FilledBreadTimer <= 10f && IsDone == false)
			{
				Destroy(OldObject);
				OldObject = Instantiate(BreadFried, this.Anchor.transform.position, Quaternion.Euler(-90, 0, 0));
				IsDone = true;
			}
			if(FilledBreadTimer <= 0f)
			{
				if(this.Anchor.GetComponent<Anchor>().OnPlate != null)
				{
					Destroy(OldObject);
				}
				IsCooking = false;
				OldObject = null;
				IsDone = false;
				if(OnOff)
				{
					Switcher();
				}
			}
		}
	}
}
