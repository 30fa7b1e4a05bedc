using UnityEngine;

public class Anchor : MonoBehaviour {
	public GameObject button;
	public GameObject OnPlate;
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Holds the last object staying in the trigger; any exit clears it, even if another remains.
	/// </summary>
	public void OnTriggerStay(Collider Col)
	{
		OnPlate = Col.gameObject;
	}
	
	public void OnTriggerExit(Collider Col)
	{
		OnPlate = null;
	}
	// Update is called once per frame
	void Update () {

	}
}
