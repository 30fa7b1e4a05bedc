/*
 * Moves one customer through a visit. walk places them at StartPoint with a random texture and one
 * random Greben shown, and Update then walks them toward Point. StopHammerTime stops them facing
 * the player and starts a six-minute countdown shown as digit objects, with rare random
 * animations. WalkOverBitch sets Leave, which walks them toward NalevoVykhodMolodoyChelovek.
 */
using UnityEngine;

public class CharControll : MonoBehaviour {
	public bool Walking;
	public bool Leave;
	public GameObject [] Greben;
	public GameObject ActiveChar;
	public Animator Anim;
	public Transform Point;
	public Transform Player;
	public Transform StartPoint;
	public Transform NalevoVykhodMolodoyChelovek;
	public ForGamburger FG;
	public Material ActiveCharMat;
	public Texture[] CharTex;
	public float GamburgerTimer;
	public GameObject [] NumbersMinutes;
	public GameObject [] NumbersSecond;
	public GameObject [] NumbersSecondTen;
	public ReturnCostumer RC;
	public int Minutes;
	public int Second;
	public int SecondTen;
	public int SecondTenTen;
	private int Rand;
	// Use this for initialization
	void Start () {
		walk ();
	}

	public void walk()
	{
		Leave = false;
		ActiveChar.transform.position = StartPoint.position;
		ActiveCharMat.mainTexture = CharTex[Random.Range(0, CharTex.Length)];
		for (int i = 0; i < Greben.Length; i++)
		{
			Greben[i].SetActive(false);
		}
		// All are hidden first, so exactly one stays active.
		Greben[Random.Range(0, Greben.Length)].SetActive(true);
		Walking = true;
	}

	public void WalkOverBitch()
	{
		Leave = true;
	}

	public void StopHammerTime()
	{
		Leave = false;
		Walking = false;
		ActiveChar.transform.LookAt (Player);
		Anim.Play ("Idle");
		FG.Generate ();
		// 360 seconds gives Minutes 6, so NumbersMinutes needs at least seven entries.
		GamburgerTimer = 360f;
		Minutes = (int)(GamburgerTimer/60);
	}
	// Update is called once per frame
	void Update () {
		if(!Walking && !Leave)
		{
			GamburgerTimer -= Time.deltaTime;
			// Uses the Minutes from the previous frame, before it is recomputed below.
			NumbersMinutes[Minutes].SetActive(true);
			Minutes = (int) (GamburgerTimer/60);

			// Timer 125.7 gives Minutes 2, seconds 5.7, Second 5, tens digit 0, units digit 5.
			float seconds = ((GamburgerTimer/60) - Minutes)*60;
			Second = (int) seconds;
			SecondTen = Second/10;
			SecondTenTen = Second - (SecondTen*10);

			NumbersSecond[SecondTenTen].SetActive(true);
			NumbersSecondTen[SecondTen].SetActive(true);
			Rand = Random.Range(0, 1000);
			// The integer Random.Range excludes 1000, so these four values fire on about 0.4% of
			// frames and the value 10 on about 0.1%.
			if(Rand == 450 || Rand == 20 || Rand == 950 || Rand == 520)
			{
				Anim.SetBool("RandomAnim", true);
				Anim.SetBool("SexyDance", false);
			}

			if(Rand == 10)
			{
				Anim.SetBool("RandomAnim", false);
				Anim.SetBool("SexyDance", true);
			}

			if(GamburgerTimer <= 0f)
			{
				RC.ReturnToCostumer();
			}
		}
		if(Walking)
		{
			ActiveChar.transform.LookAt(Point);
			// Moves a fixed 0.015 units per frame, so walking speed follows the frame rate.
			ActiveChar.transform.Translate(0,0,0.015f);
			Anim.Play("Walking");
		}
		if(Leave)
		{
			ActiveChar.transform.LookAt(NalevoVykhodMolodoyChelovek);
			ActiveChar.transform.Translate(0,0,0.015f);
			Anim.Play("Walking");
		}
	}
	public void FixedUpdate()
	{
		// Digits are switched off here and the current ones are switched on again in Update, so
		// earlier values don't stay lit.
		for (int i = 0; i < NumbersMinutes.Length; i++)
		{
			NumbersMinutes[i].SetActive(false);
		}

		for (int i = 0; i < NumbersSecond.Length; i++)
		{
			NumbersSecond[i].SetActive(false);
		}

		for (int i = 0; i < NumbersSecondTen.Length; i++)
		{
			NumbersSecondTen[i].SetActive(false);
		}
	}
}
