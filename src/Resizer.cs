using UnityEngine;

public class Resizer : MonoBehaviour {
	
    public GameObject[] btn;
	private Vector3[] vbtn;
	private float cw;
	private float ch;
	private float ck;
	public float w = 4f;
	public float h = 3f;
	

	private float k = 1f;
	
	public void ResizeGUI(){
		k = w/h;
		cw = Screen.width;
		ch = Screen.height;
		ck = cw/ch;
		for (int a = 0; a < btn.Length; a++) {
		    // Only x scales by screen aspect over design aspect; 16:9 against 4:3 multiplies x by
		    // 1.33.
		    btn[a].transform.position= new Vector3(vbtn[a].x*ck     /k, vbtn[a].y,vbtn[a].z);
		}
	}
		
	public void Awake() {
		vbtn = new Vector3[ btn.Length];
		for (int a = 0; a < btn.Length; a++) {
	 		// Positions are captured once, so repeated resizes never compound.
	 		vbtn[a] = btn[a].transform.position ;
        }
		ResizeGUI ();
	}
	
	public void Update () {
		if(Input.GetKeyDown(KeyCode.U)){ 			
			ResizeGUI();
        }
	}
}
