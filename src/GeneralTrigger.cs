/*
 * Handles the player's first-person interaction. Each frame a one-unit ray from the screen centre
 * picks the aimed object, lights it up and keeps any carried item at ForStuff. StuffOn acts on the
 * aimed object by buying a refill, serving the customer, picking an item up or pressing a button,
 * and StuffOff drops the carried item, snapping it onto the matching anchor to start cooking or to
 * add it to the tray. Burger layers are counted in bulochka and written into FG.YourHamburger,
 * while filled drinks and fries add to FG.BurgerPoints.
 */
using UnityEngine;

public class GeneralTrigger : MonoBehaviour {

	public Camera cam;
	public RaycastHit Hit;
	public Ray ray;
	public Transform objectHit;
	/// <summary>
	/// The screen centre is captured once when the component is created, so a later resolution
	/// change does not move the aim point.
	/// </summary>
	private int x = Screen.width/2;
	private int y = Screen.height/2;

	public Animation clip;

	public GameObject KnifeG;
	public GameObject ForStuff;
	public GameObject StuffG;
	public GameObject ForOldObject;

	public float KnifeAnimLength;
	/// <summary>
	/// True while an item is carried; it blocks picking up a second item, pressing buttons and
	/// cutting.
	/// </summary>
	public bool Nesu;
	/// <summary>
	/// Set to the knife animation length when cutting, then counted down each frame; until it
	/// reaches zero, picking up and button presses are ignored.
	/// </summary>
	private float KnifeOffTimer;

	public ForGamburger FG;

	public GameObject OnButton;
	public GameObject OffButton;

	public GameObject ForYourGamburgerInst;
	public GameObject ForYourGamburger;

	public GameManager GM;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		// The ray is cast from the screen centre and reaches only one unit, so only objects within
		// arm's length can be targeted.
		ray = cam.ScreenPointToRay(new Vector3(x, y));
		// Carried items are moved to layer 8, so the held object is never chosen; if the ray does
		// hit it, Hit.transform is set, neither branch runs and objectHit keeps its last target.
		if ((Physics.Raycast (ray.origin, ray.direction, out Hit, 1.0f)) == true && Hit.transform.gameObject.layer != 8) {
			objectHit = Hit.transform;	
			// Glow hides its highlight every FixedUpdate, so the highlight stays visible only
			// while it is renewed by aiming here each frame.
			if (Hit.transform != null && objectHit.transform.gameObject.layer == 9) {
				objectHit.transform.GetComponent<Glow> ().GlowOn ();
			}
			Debug.DrawRay (ray.origin, ray.direction * 1.0f, new Color (1.0f, 0.922f, 0.016f, 1.5f));
		} else if (Hit.transform == null) {
			// The ray met nothing, so nothing is aimed at.
			objectHit = null;
		}
		KnifeOffTimer = KnifeOffTimer - Time.deltaTime;

		// Once the countdown reaches zero the knife model is hidden.
		if (KnifeOffTimer <= 0) {
			KnifeG.SetActive (false);
		}

		// The carried item is pinned to the ForStuff hold point every frame so that it follows the
		// camera.
		if (Nesu) {
			StuffG.transform.position = ForStuff.transform.position;
		}
	}

	/// <summary>
	/// Number of burger layers placed so far, from 0 to 6; it is also the next slot to fill in
	/// FG.YourHamburger.
	/// </summary>
	public int bulochka;

	/// <summary>
	/// Refill and serve actions run whatever the knife timer shows; pick-up and button presses wait
	/// until the knife animation has finished.
	/// </summary>
	public void StuffOn()
	{
		if (objectHit == null) {
			return;
		}
		// A "jingle" object uses its RefullButtons component if it has one, otherwise its
		// OilRefull component.
		if (objectHit.transform.gameObject.CompareTag ("jingle")) {
			if (objectHit.transform.GetComponent<RefullButtons> ()) {
				objectHit.transform.GetComponent<RefullButtons> ().Refull ();
			} else {
				objectHit.transform.GetComponent<OilRefull> ().RefullOil ();
			}
		}
		else if (objectHit.transform.gameObject.CompareTag ("jingleRC"))
		{
			objectHit.transform.GetComponent<ReturnCostumer> ().ReturnToCostumer ();
		}
		else
		if (KnifeOffTimer <= 0) 
		{
			// Picking up swaps the UI to the drop button and moves the item onto layer 8 so the
			// aiming ray passes through it.
			if (objectHit.transform.gameObject.CompareTag ("Stuff") && Nesu == false) {
				OnButton.SetActive (false);
				OffButton.SetActive (true);

				StuffG = objectHit.gameObject;
				StuffG.transform.position = ForStuff.transform.position;
				StuffG.gameObject.layer = 8;
				Nesu = true;
			} else if (objectHit.transform.gameObject.CompareTag ("Button") && Nesu == false) {

				// ForOldObject holds the last glass placed on the soda anchor, and it is handed to
				// the pressed button.
				objectHit.transform.GetComponent<ActiveButtons> ().Switcher ();
				objectHit.transform.GetComponent<ActiveButtons> ().OldObject = ForOldObject;
			} 
		}
	}

	/// <summary>
	/// Expects StuffG to have been set by StuffOn. Physics is switched back on first, so an item
	/// that matches no anchor simply falls where it was dropped.
	/// </summary>
	public void StuffOff ()
	{
		OnButton.SetActive (true);
		OffButton.SetActive (false);
		StuffG.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		// Instantiate appends "(Clone)" to copies, so each item is matched both by its scene name
		// and by its spawned name.
		if (StuffG.name == "EmptyGlass" || StuffG.name == "EmptyGlass(Clone)" || StuffG.name == "glass of water(Clone)" || StuffG.name == "glass with Sprite(Clone)" || StuffG.name == "glass with Grape(Clone)" || StuffG.name == "glass of coffee(Clone)") {
			if (objectHit != null && objectHit.name == "AnchorSoda") {

				if (StuffG.name == "EmptyGlass" || StuffG.name == "EmptyGlass(Clone)") {
					GM.SoundPlay ("Napitok");
				}
				StuffG.transform.position = objectHit.transform.position;
				StuffG.transform.rotation = objectHit.transform.rotation;
				ForOldObject = StuffG;
				// Only a filled glass joins the tray and scores; the first drink or fries item to
				// arrive creates the tray object.
				if (StuffG.name != "EmptyGlass" && StuffG.name != "EmptyGlass(Clone)") {
					if (ForYourGamburger == null) {
						ForYourGamburger = Instantiate (ForYourGamburgerInst);

						StuffG.transform.parent = ForYourGamburger.transform;
					} else {
						StuffG.transform.parent = ForYourGamburger.transform;
					}
					FG.BurgerPoints += 1;
				}
			}
		}
		else if(StuffG.name == "Cutlet" || StuffG.name == "Cutlet(Clone)")
		{
			if(objectHit != null && objectHit.name == "AnchorCutlet") {
				GM.SoundPlay ("Zharka");
				StuffG.transform.position = objectHit.transform.position;
				StuffG.transform.rotation = objectHit.transform.rotation;
				StuffG.gameObject.GetComponent<Rigidbody> ().isKinematic = true;

				// The cutlet is given to the anchor's CutletButton after the switch is flipped, so
				// that the cook timer's next Update sees the raw object and can swap it at 15
				// seconds.
				objectHit.transform.GetComponent<Anchor> ().button.GetComponent<CutletButton> ().Switcher ();
				objectHit.transform.GetComponent<Anchor> ().button.GetComponent<CutletButton> ().OldObject = StuffG; 
			}
		}
		else if(StuffG.name == "Lettuce" || StuffG.name == "Lettuce(Clone)")
		{
			if(objectHit != null && objectHit.name == "AnchorLettuce") {
				GM.SoundPlay ("moyka");
				StuffG.transform.position = objectHit.transform.position;
				StuffG.transform.rotation = objectHit.transform.rotation;
				StuffG.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			}
		}
		else if(StuffG.name == "Bread" || StuffG.name == "Bread(Clone)")
		{
			if(objectHit != null && objectHit.name == "AnchorBread") {
				GM.SoundPlay ("Zharka");
				StuffG.transform.position = objectHit.transform.position;
				StuffG.transform.rotation = Quaternion.identity;
				StuffG.gameObject.GetComponent<Rigidbody> ().isKinematic = true;


				// Bread goes to the BreadButton on the anchor in the same way that cutlets do.
				objectHit.transform.GetComponent<Anchor> ().button.GetComponent<BreadButton> ().Switcher ();
				objectHit.transform.GetComponent<Anchor> ().button.GetComponent<BreadButton> ().OldObject = StuffG;
			}
		}
		else if(StuffG.name == "fries crude" || StuffG.name == "fries crude(Clone)")
		{
			// The drop needs oil above zero; FryingGo then starts the 20-second timer, and the
			// fryer's trigger has already recorded the crude fries as its OnPlate.
			if (objectHit != null && objectHit.name == "fryer" && objectHit.GetComponent<FryerCrudes>().oil > 0 ) {
				GM.SoundPlay ("Fritur");
				StuffG.transform.position = objectHit.transform.position;
				StuffG.transform.rotation = Quaternion.identity;
				StuffG.gameObject.GetComponent<Rigidbody> ().isKinematic = true;

				objectHit.GetComponent<FryerCrudes> ().FryingGo ();
			}
		}
		else if(StuffG.name == "PackagingFries(Clone)" || StuffG.name == "PackagingFries") {
			if(objectHit != null && objectHit.name == "AnchorFries")
			{
				StuffG.transform.position = objectHit.transform.position;
				StuffG.transform.rotation = Quaternion.Euler (0, 0, 90);
				StuffG.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				// Fries are laid on their side, made kinematic and parented to the tray for one
				// extra point.
				if (ForYourGamburger == null) {
					ForYourGamburger = Instantiate (ForYourGamburgerInst);

					StuffG.transform.parent = ForYourGamburger.transform;
				} else {
					StuffG.transform.parent = ForYourGamburger.transform;
				}
				FG.BurgerPoints += 1;
			}
		}
		else if(StuffG.name == "CutletFried(Clone)" || StuffG.name == "sliced cheese" || StuffG.name == "onion sliced" || StuffG.name == "LettuceClean(Clone)" || StuffG.name == "BreadFried(Clone)" || StuffG.name == "tomato sliced")
		{
			if(objectHit != null && objectHit.name == "AnchorGamburger") 
			{
				// Only a fried bun can start a burger, and it creates the tray object that every
				// later layer is parented to, unless a drink or fries made the tray first.
				if (bulochka == 0) {
					// Any other layer dropped while bulochka is 0 is not snapped here and falls
					// under physics.
					if (StuffG.name == "BreadFried(Clone)") {
						FG.YourHamburger[0] = Ingr.BulkaDno;

						StuffG.transform.position = objectHit.transform.position;
						StuffG.transform.rotation = Quaternion.Euler (90, 0, 0);
						Destroy (StuffG.gameObject.GetComponent<Rigidbody> ());
						bulochka++;
						if (ForYourGamburger == null) {
							ForYourGamburger = Instantiate (ForYourGamburgerInst);
						}

						StuffG.transform.parent = ForYourGamburger.transform;
					} 
				}
				//Ingridients
				else if(bulochka >=1 && bulochka <= 5)
				{
					// Middle layers fill slots 1 to 5, each raised by bulochka times a step;
					// cheese placed third sits 3 × 0.005 = 0.015 up, while a cutlet uses 0.01 per
					// step.
					StuffG.transform.position = objectHit.transform.position;
					StuffG.transform.rotation = Quaternion.identity;
					Destroy(StuffG.gameObject.GetComponent<Rigidbody> ());

					if (StuffG.name == "CutletFried(Clone)") {
						FG.YourHamburger[bulochka] = Ingr.Meat;
						StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.01f, 0);
						// The tray already exists here, because the bottom bun creates it if no
						// drink or fries did first.
						StuffG.transform.parent = ForYourGamburger.transform;
						Destroy(StuffG.gameObject.GetComponent<Rigidbody> ());
					}
					if (StuffG.name == "sliced cheese") {
						FG.YourHamburger[bulochka] = Ingr.Cheese;
						StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.005f, 0);
						StuffG.transform.parent = ForYourGamburger.transform;
						Destroy(StuffG.gameObject.GetComponent<Rigidbody> ());
					}
					if (StuffG.name == "onion sliced") {
						// Onion and tomato are detached before their rotation and position are
						// set, so the offsets are applied in world space and not relative to an
						// old parent.
						StuffG.transform.parent = null;
						FG.YourHamburger[bulochka] = Ingr.Onion;
						StuffG.transform.rotation = Quaternion.identity;
						Destroy(StuffG.gameObject.GetComponent<Rigidbody> ());
						StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.005f, 0);
						StuffG.transform.parent = ForYourGamburger.transform;
					}
					if (StuffG.name == "tomato sliced") {
						FG.YourHamburger[bulochka] = Ingr.Tomato;
						StuffG.transform.parent = null;
						StuffG.transform.rotation = Quaternion.Euler (90, 0, 0);
						Destroy(StuffG.gameObject.GetComponent<Rigidbody> ());
						StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.005f, -0.03f);
						StuffG.transform.parent = ForYourGamburger.transform;
					}
					if (StuffG.name == "LettuceClean(Clone)") {
						FG.YourHamburger[bulochka] = Ingr.Salat;
						StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.005f, 0);
						StuffG.transform.parent = ForYourGamburger.transform;
						Destroy(StuffG.gameObject.GetComponent<Rigidbody> ());
					}
					bulochka++;
				}
				//Top 
				else if(bulochka == 6 && StuffG.name == "BreadFried(Clone)")
				{
					// The top bun sits 6 × 0.005 = 0.03 above the anchor, and setting bulochka
					// back to 0 lets the next burger begin.
					FG.YourHamburger[6] = Ingr.BulkaTopchik;
					StuffG.transform.position = objectHit.transform.position;
					StuffG.transform.position = StuffG.transform.position + new Vector3 (0, bulochka*0.005f, 0);
					StuffG.transform.rotation = Quaternion.Euler (270, 0, 0);
					Destroy (StuffG.gameObject.GetComponent<Rigidbody> ());
					bulochka = 0;
					StuffG.transform.parent = ForYourGamburger.transform;
				}
			}
		}


		//null
		Nesu = false;
		// Every drop ends with nothing carried and no target, whether or not the item matched an
		// anchor.
		StuffG = null;
		objectHit = null;
	}

	public void Knife ()
	{
		// Cutting needs a "Slised" target, empty hands and a finished previous cut; the timer then
		// keeps the knife visible for the length of the animation.
		if (objectHit != null && KnifeOffTimer <= 0)
		{
			if (objectHit.transform.gameObject.CompareTag ("Slised") && Nesu == false) {
				KnifeOffTimer = KnifeAnimLength;
				objectHit.transform.GetComponent<Slised> ().SlisedKnife ();
				KnifeG.SetActive (true);
				clip.Play ();
			}
		}
	}
}
