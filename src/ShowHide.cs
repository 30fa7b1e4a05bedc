/*
 * Each frame shows btn1 and btn2 while any menu object is active itself and hides them otherwise,
 * calling SetActive only when the state differs.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour {

	public GameObject[] menu;
	public GameObject btn1;
	public GameObject btn2;
	private bool anyActive;
	void Update () {
		anyActive = false;
		foreach (GameObject menuItem in menu) {
			if(menuItem.activeSelf){
				anyActive = true;
			}
		}
		if(anyActive){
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
