using UnityEngine;

public class GBNHZbtnReward : MonoBehaviour {
	public GameObject Loading;
	public GameObject ShowRewardPrefab;

	/// <summary>
	/// The button's click: shows loading until the started GBNHZshowReward calls EndLoading.
	/// </summary>
	public void ClickReward()
	{
		Loading.SetActive (true);
		Instantiate (ShowRewardPrefab).GetComponent<GBNHZshowReward> ().btn = gameObject;
	}

	public void EndLoading()
	{
		Loading.SetActive (false);
	}
}
