using UnityEngine;

/// <summary>
/// A whole item that the knife cuts: its slice takes its place under the prefab's own name.
/// </summary>
public class Slised : MonoBehaviour {
	public GameObject SlisedPrefab;

	public void SlisedKnife()
	{
		GameObject Slice = Instantiate (SlisedPrefab, transform.position, transform.rotation);
		Slice.name = SlisedPrefab.name;
		Destroy (gameObject);
	}
}
