using UnityEngine;

public class GameManager : MonoBehaviour {
	public AudioSource[] Sounds;
	public GameObject PauseScreen;
	public GameObject LoseScreen;

	/// <summary>
	/// Plays every held sound whose object has this name.
	/// </summary>
	public void SoundPlay(string Name)
	{
		for (int i = 0; i < Sounds.Length; i++)
		{
			if (Sounds [i].name == Name)
			{
				Sounds [i].Play ();
			}
		}
	}

	public void Lose()
	{
		LoseScreen.SetActive (true);
		Time.timeScale = 0f;
	}

	public void ButtonPause(bool Pause)
	{
		PauseScreen.SetActive (Pause);
		Time.timeScale = Pause ? 0f : 1f;
	}
}
