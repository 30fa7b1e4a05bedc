/*
 * Shows the money and angry-customer counts each frame and, once three customers are angry, shows
 * the loss screen a single time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour {

	public int YourMoney;
	public int AngryCustumers;
	public Text MoneyText;
	public Text Angry;

	public bool Win;

	// Use this for initialization
	void Start () {
		AngryCustumers = 0;
	}
	
	// Update is called once per frame
	void Update () {
		MoneyText.text = YourMoney.ToString ();
		// The custom format prints the count before the literal "/3", so 2 shows as "2/3".
		Angry.text = AngryCustumers.ToString ("0/3");

		if (AngryCustumers >= 3 && Win == false) {
			GameObject.Find ("GBNHZshow").GetComponent<GBNHZshow> ().ShowNow();
			GameObject.Find ("CanvasGame").GetComponent<GameManager> ().Lose();
			Win = true;
		}
	}
}
