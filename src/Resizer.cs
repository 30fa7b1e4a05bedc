/*
 * Stretches button x positions to the screen's aspect ratio: Awake stores each button's original
 * position, and ResizeGUI, also run on the U key, scales x by screen aspect over w/h.
 */
using UnityEngine;

public class Resizer : MonoBehaviour {
	
    public GameObject[] btn;
	private Vector3[] btnPositions;
	private float screenWidth;
	private float screenHeight;
	private float screenAspect;
	public float w = 4f;
	public float h = 3f;
	

	private float designAspect = 1f;
	
	public void ResizeGUI(){
		designAspect = w/h;
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		screenAspect = screenWidth/screenHeight;
		for (int a = 0; a < btn.Length; a++) {
		    // Always scales from the stored originals, so repeated calls don't compound; a 4:3
		    // design on 1920x1080 turns x 3 into 4.
		    btn[a].transform.position= new Vector3(btnPositions[a].x*screenAspect     /designAspect, btnPositions[a].y,btnPositions[a].z);
		}
	}
		
	public void Awake() {
		btnPositions = new Vector3[ btn.Length];
		for (int a = 0; a < btn.Length; a++) {
	 		btnPositions[a] = btn[a].transform.position ;
        }
		ResizeGUI ();
	}
	
	public void Update () {
		if(Input.GetKeyDown(KeyCode.U)){ 			
			ResizeGUI();
        }
	}
}
