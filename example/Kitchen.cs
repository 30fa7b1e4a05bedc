// The start: a console host doing Unity's part for the game. It builds the kitchen scene from
// the real scripts, joined as the saved scene would join them (placeholders stand in for the
// art), runs the engine's frames and takes the player's input as typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static host shared by Main and the tests: Build fills GT, GM and Reward, which Do then reads, so
/// Build must run before any Do. Each Build clears the engine first, so a second Build starts a
/// fresh scene.
/// </summary>
public static class Kitchen {
	/// <summary>
	/// Seconds per frame: "wait 1" runs 1 / 0.02 = 50 frames, and every Do adds one more.
	/// </summary>
	public const float FrameLength = 0.02f;
	static GeneralTrigger GT;
	static GameManager GM;
	static GBNHZbtnReward Reward;
	/// <summary>
	/// Counter behind Spot; Build resets it, so every build lays the items out at the same places.
	/// </summary>
	static int Spots;

	public static void Main () {
		Build ();
		Console.WriteLine ("aim NAME, away, take, drop, knife, wait SECONDS, pause, resume, reward, url, youtube, key U, screen W H");
		// "wait 0" runs no frame of its own, so this prints the state after Do's single frame.
		Console.WriteLine (Do ("wait 0"));
		string line;
		// ReadLine gives null when input ends, which ends the program.
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine (Do (line));
		}
	}

	/// <summary>
	/// A new kitchen scene, loaded and past its first frame.
	/// </summary>
	public static void Build () {
		// Clear resets time scale, keys and screen size and sets loading, so nothing made below is
		// woken until the Frame at the end of Build, after every field has been set.
		Engine.Clear ();
		Spots = 0;
		// The camera sits on the player, so moving the player with "aim" moves where the camera's
		// ray starts.
		var player = Obj ("FirstPersonCharacter", null, new Vector3 (0, 1.6f, -1));
		var cam = player.AddComponent<Camera> ();
		GT = player.AddComponent<GeneralTrigger> ();
		var money = player.AddComponent<Money> ();
		var canvas = Obj ("CanvasGame");
		money.MoneyText = Obj ("MoneyText", canvas).AddComponent<Text> ();
		money.Angry = Obj ("Angry", canvas).AddComponent<Text> ();

		GM = canvas.AddComponent<GameManager> ();
		// One AudioSource per name, each on its own child of the canvas; these names are what
		// GameManager.SoundPlay matches.
		GM.Sounds = new[] { "Ok", "No", "Napitok", "Zharka", "moyka", "Fritur" }.Select (n => Obj (n, canvas).AddComponent<AudioSource> ()).ToArray ();
		GM.PauseScreen = Off (Obj ("PauseScreen", canvas));
		GM.LoseScreen = Off (Obj ("LoseScreen", canvas));
		var showHide = canvas.AddComponent<ShowHide> ();
		showHide.menu = new[] { GM.PauseScreen, GM.LoseScreen };
		showHide.btn1 = Off (Obj ("RestartButton", canvas));
		showHide.btn2 = Off (Obj ("MenuButton", canvas));

		var fg = Obj ("ForGamburger").AddComponent<ForGamburger> ();
		// One prefab per Ingr name in declaration order, so the index equals the Ingr value:
		// "sample Meat" lands at 2. Prefab takes each out of the scene, so Find never sees them.
		fg.InridientsG = Enum.GetNames (typeof (Ingr)).Select (n => Engine.Prefab (Obj ("sample " + n))).ToArray ();
		// Five spawn points 0.05 apart in height: i = 4 gives y = 1.5 + 0.2 = 1.7.
		fg.InstSample = Enumerable.Range (0, 5).Select (i => Obj ("InstSample " + i, null, new Vector3 (0, 1.5f + i * 0.05f, 2.5f))).ToArray ();
		fg.GamburgerSample = Off (Obj ("GamburgerSample"));
		fg.Lemonade = Many ("Lemonade", 4, null);
		fg.ForDel = new GameObject[5];
		fg.randomBurger = new List<GameObject> ();
		fg.M = money;
		fg.GM = GM;

		var startPoint = Obj ("StartPoint", null, new Vector3 (-3, 0, 3));
		var costumer = Obj ("Costumer", null, startPoint.transform.position);
		// Not a trigger; the Point and Exit triggers of radius 0.2 fire against it once the
		// centres are closer than 0.3 + 0.2 = 0.5.
		costumer.AddComponent<Collider> ().radius = 0.3f;
		var cc = costumer.AddComponent<CharControll> ();
		cc.ActiveChar = costumer;
		cc.Anim = costumer.AddComponent<Animator> ();
		cc.ActiveCharMat = new Material ();
		cc.CharTex = new[] { new Texture { name = "skin 1" }, new Texture { name = "skin 2" } };
		cc.Greben = Many ("hair", 3, costumer);
		cc.StartPoint = startPoint.transform;
		cc.Point = Trigger (Obj ("Point", null, new Vector3 (0, 0, 3)), 0.2f).transform;
		cc.NalevoVykhodMolodoyChelovek = Trigger (Obj ("Exit", null, new Vector3 (3, 0, 3)), 0.2f).transform;
		cc.Player = player.transform;
		cc.FG = fg;
		// Inactive digit objects on the canvas: 7 for minutes, 10 for seconds and 6 for tens of
		// seconds, named like "minutes 5".
		cc.NumbersMinutes = Many ("minutes", 7, canvas);
		cc.NumbersSecond = Many ("second", 10, canvas);
		cc.NumbersSecondTen = Many ("second ten", 6, canvas);
		// These scripts sit on the trigger objects themselves, so they receive the engine's
		// trigger messages for Point and Exit.
		cc.Point.gameObject.AddComponent<HammerTime> ().CC = cc;
		cc.NalevoVykhodMolodoyChelovek.gameObject.AddComponent<LeaveTrigger> ().CC = cc;
		cc.RC = Item ("bell", "jingleRC", Spot ()).AddComponent<ReturnCostumer> ();
		cc.RC.FG = fg;
		cc.RC.CC = cc;
		cc.RC.GT = GT;

		GT.cam = cam;
		// Child of the player 0.5 above it; the engine keeps a child's offset, so this point
		// follows the player when "aim" moves it.
		GT.ForStuff = Obj ("ForStuff", player, player.transform.position + new Vector3 (0, 0.5f, 0));
		GT.FG = fg;
		GT.GM = GM;
		GT.OnButton = Obj ("TakeButton", canvas);
		GT.OffButton = Off (Obj ("DropButton", canvas));
		// A prefab, never in the scene itself; the tray in play is a clone named
		// "ForYourGamburger(Clone)".
		GT.ForYourGamburgerInst = Engine.Prefab (Obj ("ForYourGamburger", null, Spot ()));
		GT.KnifeG = Off (Obj ("Knife"));
		GT.clip = GT.KnifeG.AddComponent<Animation> ();
		GT.KnifeAnimLength = 1f;

		var grill = Obj ("grill").AddComponent<CutletButton> ();
		// Each station gets a tiny anchor pointing back at it and a fried prefab made at the
		// anchor's position; Lamps leaves OFF shown and ON hidden.
		grill.Anchor = Anchor ("AnchorCutlet", grill.gameObject);
		grill.CutletFried = Engine.Prefab (Item ("CutletFried", "Stuff", grill.Anchor.transform.position));
		grill.ON = Lamps (grill.gameObject, out grill.OFF);
		var toaster = Obj ("toaster").AddComponent<BreadButton> ();
		toaster.Anchor = Anchor ("AnchorBread", toaster.gameObject);
		toaster.BreadFried = Engine.Prefab (Item ("BreadFried", "Stuff", toaster.Anchor.transform.position));
		toaster.ON = Lamps (toaster.gameObject, out toaster.OFF);

		var soda = Anchor ("AnchorSoda", null);
		string[] drinks = { "glass of water", "glass with Sprite", "glass with Grape", "glass of coffee" };
		for (int i = 0; i < drinks.Length; i++) {
			// The button is named after the drink's last word: "glass of coffee" gives "coffee
			// button".
			var button = Item (drinks[i].Split (' ').Last () + " button", "Button", Spot ()).AddComponent<ActiveButtons> ();
			button.ON = Lamps (button.gameObject, out button.OFF);
			button.Water = i == 0;
			button.Sprite = i == 1;
			button.Grape = i == 2;
			button.Coffee = i == 3;
			// Exactly one flag is set per button, and all four Full fields share this drink's
			// prefab, so whichever flag the script reads, it gets this button's drink.
			button.WaterFull = button.SpriteFull = button.GrapeFull = button.CoffeeFull = Engine.Prefab (Item (drinks[i], "Stuff", soda.transform.position));
			button.Anchor = soda;
		}

		Anchor ("AnchorLettuce", null).AddComponent<LettuceClean> ().CleanLettuce = Engine.Prefab (Item ("LettuceClean", "Stuff", Spot ()));
		var fryer = Anchor ("fryer", null).AddComponent<FryerCrudes> ();
		fryer.oil = 3;
		fryer.OilLevel = Many ("oil level", 2, fryer.gameObject);
		fryer.DeepFryer = Many ("fryer basket", 2, fryer.gameObject);
		fryer.FryingCrud = Engine.Prefab (Item ("PackagingFries", "Stuff", Spot ()));
		var oil = Item ("oil refill", "jingle", Spot ()).AddComponent<OilRefull> ();
		oil.Oil = Many ("oil can", 2, oil.gameObject);
		oil.FC = fryer;
		oil.M = money;
		Anchor ("AnchorFries", null);
		Trigger (Item ("AnchorGamburger", "Untagged", Spot ()), 0.15f);

		// Stock name to refill cost, e.g. "Cutlet" costs 5.
		var stock = new Dictionary<string, int> { { "Cutlet", 5 }, { "Bread", 2 }, { "Lettuce", 2 }, { "fries crude", 3 }, { "EmptyGlass", 2 }, { "tomato", 2 }, { "onion", 2 }, { "cheese", 3 } };
		foreach (var s in stock) {
			// Taken before the refill button's own Spot, so each stock item sits one step left of
			// its refill button.
			var at = Spot ();
			var refull = Item (s.Key + " refill", "jingle", Spot ()).AddComponent<RefullButtons> ();
			// Stock runs twice at the same spot: one copy becomes the prefab a refill produces,
			// the other is the live item the refill removes.
			refull.WhatRefull = Engine.Prefab (Stock (s.Key, at));
			refull.DeliteThis = Stock (s.Key, at);
			refull.RefullCost = s.Value;
			refull.M = money;
			refull.GM = GM;
		}

		Obj ("GBNHZinit").AddComponent<GBNHZinit> ();
		Obj ("GBNHZshow").AddComponent<GBNHZshow> ();
		Obj ("GBNHZCrosspromoShow").AddComponent<GBNHZCrosspromoShow> ();
		// Screen positions x 100, 200 and 300 for the link and reward buttons, all three handed to
		// Resizer.
		Reward = Obj ("RewardButton", canvas, new Vector3 (300, 700, 0)).AddComponent<GBNHZbtnReward> ();
		Reward.Loading = Off (Obj ("Loading", Reward.gameObject));
		// The reward object is a prefab, so its GBNHZshowReward runs only in the clone that
		// ClickReward makes.
		Reward.ShowRewardPrefab = Engine.Prefab (Obj ("GBNHZshowReward"));
		Reward.ShowRewardPrefab.AddComponent<GBNHZshowReward> ();
		var url = Obj ("UrlButton", canvas, new Vector3 (100, 700, 0)).AddComponent<ButtonUrl> ();
		var youTube = Obj ("YouTubeButton", canvas, new Vector3 (200, 700, 0)).AddComponent<ButtonYouTube> ();
		canvas.AddComponent<Resizer> ().btn = new[] { url.gameObject, youTube.gameObject, Reward.gameObject };
		// The first frame wakes everything built above (Awake, OnEnable), then runs Start,
		// FixedUpdate, triggers and Update.
		Engine.Frame (FrameLength);
	}

	/// <summary>
	/// Runs one typed command, then a frame, and tells what the player sees.
	/// </summary>
	public static string Do (string line) {
		// Splits on single spaces and rejoins the rest, so names with spaces work: "aim Cutlet
		// refill" gives arg "Cutlet refill". An empty line leaves words[0] empty and falls to the
		// unknown-command case.
		string[] words = line.Trim ().Split (' ');
		string arg = string.Join (" ", words.Skip (1)), said = "";
		try {
			switch (words[0]) {
			case "aim":
				// Find sees only active objects in the scene, so prefabs and hidden objects answer
				// "no ... here".
				var target = GameObject.Find (arg);
				if (target == null) {
					said = "no " + arg + " here\n";
				} else {
					// Stands 0.3 above and 0.4 toward -z from the target and faces it, so the ray
					// starts outside the target's collider; a collider holding the origin would
					// not be met.
					GT.transform.position = target.transform.position + new Vector3 (0, 0.3f, -0.4f);
					GT.transform.LookAt (target.transform);
				}
				break;
			case "away": GT.transform.rotation = Quaternion.LookRotation (new Vector3 (0, 0, -1)); break;
			case "take": GT.StuffOn (); break;
			case "drop": GT.StuffOff (); break;
			case "knife": GT.Knife (); break;
			case "wait":
				// Seconds to frames, rounded half to even: 9.5 gives 475 frames, 0.01 gives
				// round(0.5) = 0. The invariant culture keeps "9.5" readable under any locale.
				for (int n = (int)Math.Round (float.Parse (arg, CultureInfo.InvariantCulture) / FrameLength); n > 0; n--) {
					Engine.Frame (FrameLength);
				}
				break;
			case "pause": GM.ButtonPause (true); break;
			case "resume": GM.ButtonPause (false); break;
			case "reward": Reward.ClickReward (); break;
			case "url": GameObject.Find ("UrlButton").GetComponent<ButtonUrl> ().OpenUrl (); break;
			case "youtube": GameObject.Find ("YouTubeButton").GetComponent<ButtonYouTube> ().OpenUrlYouTube (); break;
			// A name outside KeyCode makes Enum.Parse throw, which is reported below.
			case "key": Engine.Press (Enum.Parse<KeyCode> (arg)); break;
			case "screen":
				// Missing sizes throw IndexOutOfRangeException and bad numbers FormatException;
				// both are reported below.
				Screen.width = int.Parse (words[1]);
				Screen.height = int.Parse (words[2]);
				break;
			default: said = "unknown command: " + line + "\n"; break;
			}
		} catch (Exception e) {
			said = e.GetType ().Name + ": " + e.Message + "\n";
		}
		// Every command ends with one frame, so triggers and Updates have reacted before the
		// report.
		Engine.Frame (FrameLength);
		var money = GT.GetComponent<Money> ();
		var fg = GT.FG;
		// The hand shows a name only while Nesu is set and StuffG has not been destroyed, since a
		// destroyed object compares equal to null.
		said += "money " + money.MoneyText.text + ", angry " + money.Angry.text + ", hand " + (GT.Nesu && GT.StuffG != null ? GT.StuffG.name : "empty") + ", aim " + (GT.objectHit != null ? GT.objectHit.name : "nothing");
		// Order and burger appear only while ForGamburger holds an order.
		if (fg.Inridients != null) {
			said += ", order " + string.Join (" ", fg.Inridients) + ", burger " + string.Join (" ", fg.YourHamburger);
		}
		return said;
	}

	/// <summary>
	/// Position is set before the parent, and the engine's parent setter keeps world position, so
	/// at is a world position.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, Vector3 at = new Vector3 ()) {
		var go = new GameObject (name);
		go.transform.position = at;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Off (GameObject go) {
		go.SetActive (false);
		return go;
	}

	/// <summary>
	/// E.g. ("hair", 3, costumer) gives inactive "hair 0" to "hair 2".
	/// </summary>
	static GameObject[] Many (string name, int count, GameObject parent) {
		return Enumerable.Range (0, count).Select (i => Off (Obj (name + " " + i, parent))).ToArray ();
	}

	/// <summary>
	/// Items along x, 0.5 apart: the first call gives (0, 1, 0.5), the next (0.5, 1, 0.5); their
	/// colliders of radius 0.08 never overlap.
	/// </summary>
	static Vector3 Spot () {
		return new Vector3 (Spots++ * 0.5f, 1f, 0.5f);
	}

	static GameObject Trigger (GameObject go, float radius) {
		// Reuses the collider an Item already has, so the object keeps a single collider.
		var c = go.GetComponent<Collider> () ?? go.AddComponent<Collider> ();
		c.radius = radius;
		c.isTrigger = true;
		return go;
	}

	/// <summary>
	/// Something to aim at: layer 9, glowing while aimed; one tagged Stuff can be carried.
	/// </summary>
	static GameObject Item (string name, string tag, Vector3 at) {
		var go = Obj (name, null, at);
		go.tag = tag;
		go.layer = 9;
		go.AddComponent<Collider> ().radius = 0.08f;
		go.AddComponent<Glow> ().GlowG = Off (Obj ("glow", go, at));
		if (tag == "Stuff") go.AddComponent<Rigidbody> ();
		return go;
	}

	/// <summary>
	/// A small trigger to put things on; smaller than what lies on it, so the ray meets that first.
	/// </summary>
	static GameObject Anchor (string name, GameObject button) {
		var go = Trigger (Item (name, "Untagged", Spot ()), 0.04f);
		if (button != null) go.AddComponent<Anchor> ().button = button;
		return go;
	}

	/// <summary>
	/// A switch's two lights; returns ON, which starts off.
	/// </summary>
	static GameObject Lamps (GameObject station, out GameObject off) {
		off = Obj ("OFF", station);
		return Off (Obj ("ON", station));
	}

	static GameObject Stock (string name, Vector3 at) {
		// Tomato, onion and cheese are tagged "Slised" and carry a Slised whose slice, made at the
		// same spot, is "tomato sliced", "onion sliced" or "sliced cheese"; everything else is
		// plain Stuff.
		bool whole = name == "tomato" || name == "onion" || name == "cheese";
		var go = Item (name, whole ? "Slised" : "Stuff", at);
		if (whole) {
			go.AddComponent<Slised> ().SlisedPrefab = Engine.Prefab (Item (name == "cheese" ? "sliced cheese" : name + " sliced", "Stuff", at));
		}
		return go;
	}
}
