/*
 * Opens the same fixed page as ButtonUrl, through OpenUrlYouTube.
 */
using UnityEngine;

public class ButtonYouTube : MonoBehaviour {
	public void OpenUrlYouTube()
	{
		Application.OpenURL("https://video.example/channel/sample-studio?sub_confirmation=1");
	}
}
