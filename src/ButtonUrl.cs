/*
 * Opens a fixed channel page through Application.OpenURL when OpenUrl is called.
 */
using UnityEngine;

public class ButtonUrl : MonoBehaviour {
	public void OpenUrl()
	{
		Application.OpenURL("https://video.example/channel/sample-studio?sub_confirmation=1");
	}
}
