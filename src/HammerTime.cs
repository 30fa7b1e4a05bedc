using UnityEngine;

public class HammerTime : MonoBehaviour {

	public CharControll CC;

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// A customer reaching this trigger calls StopHammerTime.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if (other.name == "Costumer") {
			CC.StopHammerTime ();
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
