using UnityEngine;

public class ShowHide : MonoBehaviour {

	public GameObject[] menu;
	public GameObject btn1;
	public GameObject btn2;
	private bool b;
	private int i;
	void Update () {
		b = false;
		// btn1 and btn2 show while any menu object is active; an empty array hides them.
		foreach (GameObject Fff in menu) {
			if(Fff.activeSelf){
				b = true;
			}
		}
		if(b){
			if(!btn1.activeSelf){
				btn1.SetActive(true);
			}
			if(!btn2.activeSelf){
				btn2.SetActive(true);
			}
		}
		else{
			if(btn1.activeSelf){
				btn1.SetActive(false);
			}
			if(btn2.activeSelf){
				btn2.SetActive(false);
			}
		}
	
	}
}
