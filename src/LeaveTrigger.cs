using UnityEngine;

public class LeaveTrigger : MonoBehaviour {

	public CharControll CC;

	// Use this for initialization
	void Start () {
		
	}
		

	/// <summary>
	/// A customer entering this trigger makes the controller walk.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		Debug.Log (other);
		if (other.name == "Costumer") {
			CC.walk ();
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
