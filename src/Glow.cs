using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The glow is turned off on every physics step, so it stays on only while GlowOn is called each
/// frame.
/// </summary>
public class Glow : MonoBehaviour {
	public GameObject GlowG;

	// Use this for initialization
	void Start () {
		
	}

	public void GlowOn()
	{
		GlowG.SetActive (true);
	}

	void FixedUpdate(){
		GlowG.SetActive (false);
	}
	// Update is called once per frame
	void Update () {

	}
}
