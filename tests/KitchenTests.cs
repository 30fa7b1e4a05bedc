/*
 * xUnit tests that play the kitchen through Kitchen.Do, as a typed session would, and check the
 * scene through GameObject.Find and the scripts' public fields. The constructor rebuilds the scene
 * before every test and clears the ad stub's no-fill switch. Parallel runs are turned off because
 * the engine's scene, Time, Screen and the ad units are static and shared by all tests. Output
 * captures what the stubs print, such as sounds, ads and opened addresses, by swapping Console.Out
 * around a run of commands.
 */
using System;
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds the kitchen with the start's own scene and plays it with the start's
/// commands. A customer has ordered 5 s after the start.
/// </summary>
public class KitchenTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts from a freshly built scene;
	/// noFill is static and one test sets it, hence the reset.
	/// </summary>
	public KitchenTests () {
		HeyzapAds.noFill = false;
		Kitchen.Build ();
	}

	/// <summary>
	/// Each command's status text is dropped; the tests read the scene instead.
	/// </summary>
	static void Do (params string[] commands) {
		foreach (var c in commands) Kitchen.Do (c);
	}

	/// <summary>
	/// The finally puts the console back even if a command throws, so later tests print normally.
	/// </summary>
	static string Output (params string[] commands) {
		var was = Console.Out;
		var text = new StringWriter ();
		Console.SetOut (text);
		try {
			Do (commands);
		} finally {
			Console.SetOut (was);
		}
		return text.ToString ();
	}

	/// <summary>
	/// Find sees only active objects in the scene, so Get on a hidden or destroyed name throws, and
	/// Has is false for those and for prefabs.
	/// </summary>
	static T Get<T> (string name) { return GameObject.Find (name).GetComponent<T> (); }
	static bool Has (string name) { return GameObject.Find (name) != null; }
	/// <summary>
	/// The stub's Play sets isPlaying and nothing shown clears it, so this tells whether the sound
	/// has played at all since Build.
	/// </summary>
	static bool Playing (string sound) { return Get<AudioSource> (sound).isPlaying; }
	static GeneralTrigger GT { get { return Get<GeneralTrigger> ("FirstPersonCharacter"); } }
	static Money M { get { return Get<Money> ("FirstPersonCharacter"); } }
	static ForGamburger FG { get { return Get<ForGamburger> ("ForGamburger"); } }
	static GameManager GM { get { return Get<GameManager> ("CanvasGame"); } }
	static GameObject Loading { get { return Get<GBNHZbtnReward> ("RewardButton").Loading; } }

	[Fact]
	public void Customer_orders_at_the_counter_counts_down_and_the_next_comes_when_time_is_up () {
		var cc = Get<CharControll> ("Costumer");
		Do ("wait 5");
		Assert.False (cc.Walking);
		Assert.NotNull (FG.Inridients);
		// At 5 s the countdown shows minute digit 5 and tens-of-seconds digit 5; 360 s more runs
		// it out, the customer leaves without an order, and 10 s later the next one has ordered.
		Assert.True (Has ("minutes 5") && Has ("second ten 5"));
		Do ("wait 360");
		Assert.True (cc.Leave);
		Assert.Null (FG.Inridients);
		Do ("wait 10");
		Assert.NotNull (FG.Inridients);
	}

	[Fact]
	public void Order_has_buns_and_meat_in_place_random_fillings_its_sample_and_a_drink () {
		Do ("wait 5");
		var order = FG.Inridients;
		// Seven layers: bottom bun at 0, meat at 2, top bun at 6; layers 1, 3, 4 and 5 fall
		// between Meat and Salat, and ForDel holds the sample clones for layers 1 to 5 in order.
		Assert.Equal (new[] { Ingr.BulkaDno, Ingr.Meat, Ingr.BulkaTopchik }, new[] { order[0], order[2], order[6] });
		Assert.All (new[] { order[1], order[3], order[4], order[5] }, i => Assert.InRange (i, Ingr.Meat, Ingr.Salat));
		Assert.Equal (order.Skip (1).Take (5).Select (i => "sample " + i + "(Clone)"), FG.ForDel.Select (d => d.name));
		Assert.True (FG.GamburgerSample.activeSelf);
		Assert.Single (FG.Lemonade, l => l.activeSelf);
	}

	[Fact]
	public void Aimed_stuff_glows_is_carried_in_the_hand_and_dropped () {
		var cutlet = GameObject.Find ("Cutlet");
		Do ("aim Cutlet");
		Assert.True (cutlet.GetComponent<Glow> ().GlowG.activeSelf);
		Do ("take", "aim Bread");
		Assert.Equal (cutlet, GT.StuffG);
		Assert.Equal (GT.ForStuff.transform.position, cutlet.transform.position);
		Do ("drop", "aim Lettuce");
		Assert.False (GT.Nesu);
		Assert.NotEqual (GT.ForStuff.transform.position, cutlet.transform.position);
		// Dropping also works while facing away.
		Do ("take", "away", "drop");
		Assert.False (GT.Nesu);
		// With nothing aimed at, take and knife report no exception.
		Assert.DoesNotContain ("Exception", Kitchen.Do ("take") + Kitchen.Do ("knife"));
		// Facing away before take leaves the hand empty.
		Do ("aim Bread", "away", "take");
		Assert.False (GT.Nesu);
	}

	[Fact]
	public void Cutlet_on_the_grill_fries_at_10_s_and_burns_at_25_s () {
		var grill = Get<CutletButton> ("grill");
		// Each command adds a frame: "wait 9.5" is 475 frames plus its own, about 9.5 s on the
		// grill, and one more second crosses the 10 s mark.
		Do ("aim Cutlet", "take", "aim AnchorCutlet", "drop", "wait 9.5");
		Assert.True (grill.ON.activeSelf);
		Assert.False (Has ("CutletFried(Clone)"));
		Do ("wait 1");
		Assert.True (Has ("CutletFried(Clone)"));
		Assert.False (Has ("Cutlet"));
		Assert.True (Playing ("Zharka"));
		// 10.5 + 15 = 25.5 s on the grill: burned and gone, and the lamp is off.
		Do ("wait 15");
		Assert.False (Has ("CutletFried(Clone)"));
		Assert.False (grill.ON.activeSelf);
	}

	[Fact]
	public void Bread_in_the_toaster_toasts_at_10_s_and_burns_at_20_s () {
		Do ("aim Bread", "take", "aim AnchorBread", "drop", "wait 9.5");
		Assert.False (Has ("BreadFried(Clone)"));
		Do ("wait 1");
		Assert.True (Has ("BreadFried(Clone)"));
		Do ("wait 10");
		Assert.False (Has ("BreadFried(Clone)"));
	}

	[Theory]
	[InlineData ("Bread", "AnchorBread", "BreadFried(Clone)", 20)]
	[InlineData ("Cutlet", "AnchorCutlet", "CutletFried(Clone)", 25)]
	public void A_piece_burning_on_its_station_leaves_an_earlier_fried_piece (string raw, string station, string fried, int burn) {
		// Enough for one refill: Bread costs 2 and Cutlet 5.
		M.YourMoney = 5;
		// The first piece is fried, carried to AnchorFries and left there; a bought second piece
		// is then left to burn on the same station.
		Do ("aim " + raw, "take", "aim " + station, "drop", "wait 10.5", "aim " + station, "take", "aim AnchorFries", "drop");
		var earlier = GameObject.Find (fried);
		Do ("wait " + burn, "aim " + raw + " refill", "take", "aim " + raw + "(Clone)", "take", "aim " + station, "drop", "wait " + burn);
		Assert.True (earlier != null);
		Assert.Equal (earlier, GameObject.Find (fried));
	}

	[Fact]
	public void Glass_in_the_machine_fills_in_15_s_and_a_full_one_scores_on_the_tray () {
		// Taking the coffee button starts the machine; 14.5 s is still short of the 15 s fill.
		Do ("wait 5", "aim EmptyGlass", "take", "aim AnchorSoda", "drop", "aim coffee button", "take", "wait 14.5");
		Assert.True (Playing ("Napitok"));
		Assert.False (Has ("glass of coffee(Clone)"));
		Do ("wait 1");
		Assert.False (Has ("EmptyGlass"));
		Do ("aim AnchorSoda", "take", "aim AnchorSoda", "drop");
		Assert.Equal (1, FG.BurgerPoints);
		// The scored glass is parented to the tray clone.
		Assert.Equal (GameObject.Find ("ForYourGamburger(Clone)").transform, GameObject.Find ("glass of coffee(Clone)").transform.parent);
	}

	[Fact]
	public void A_drink_put_on_the_tray_before_the_bun_is_served_with_the_burger () {
		Do ("wait 5", "aim Bread", "take", "aim AnchorBread", "drop", "aim EmptyGlass", "take", "aim AnchorSoda", "drop", "aim coffee button", "take", "wait 15.5",
			"aim AnchorSoda", "take", "aim AnchorSoda", "drop", "aim AnchorBread", "take", "aim AnchorGamburger", "drop", "aim bell", "take");
		// The glass put on the tray goes away with the served burger.
		Assert.False (Has ("glass of coffee(Clone)"));
	}

	[Fact]
	public void Stations_switched_off_mid_cycle_stay_off_when_it_ends () {
		M.YourMoney = 7;
		// 7 pays both refills (2 + 5); the coffee button is taken twice to switch it on and off,
		// and bread and cutlet are each put on their station twice.
		Do ("wait 5", "aim EmptyGlass", "take", "aim AnchorSoda", "drop", "aim coffee button", "take", "take",
			"aim Bread", "take", "aim AnchorBread", "drop", "aim Cutlet", "take", "aim AnchorCutlet", "drop",
			"aim Bread refill", "take", "aim Bread(Clone)", "take", "aim AnchorBread", "drop",
			"aim Cutlet refill", "take", "aim Cutlet(Clone)", "take", "aim AnchorCutlet", "drop", "wait 26");
		Assert.False (Get<ActiveButtons> ("coffee button").ON.activeSelf || Get<BreadButton> ("toaster").ON.activeSelf || Get<CutletButton> ("grill").ON.activeSelf);
	}

	[Fact]
	public void A_bought_empty_glass_in_the_machine_scores_nothing () {
		// 2 pays for the EmptyGlass refill.
		M.YourMoney = 2;
		Do ("wait 5", "aim EmptyGlass refill", "take", "aim EmptyGlass(Clone)", "take", "aim AnchorSoda", "drop");
		Assert.Equal (0, FG.BurgerPoints);
		Assert.True (Playing ("Napitok"));
	}

	[Fact]
	public void Lettuce_in_the_sink_is_clean_after_10_s () {
		Do ("aim Lettuce", "take", "aim AnchorLettuce", "drop", "wait 9.5");
		Assert.True (Playing ("moyka"));
		Assert.False (Has ("LettuceClean(Clone)"));
		Do ("wait 1");
		Assert.True (Has ("LettuceClean(Clone)"));
		Assert.False (Has ("Lettuce"));
	}

	[Fact]
	public void Raw_fries_fry_in_20_s_on_one_oil_and_packaged_fries_score_on_the_tray () {
		Do ("wait 5", "aim fries crude", "take", "aim fryer", "drop", "wait 20.5");
		// One of the three units of oil is used.
		Assert.Equal (2f, Get<FryerCrudes> ("fryer").oil);
		Assert.False (Has ("fries crude"));
		Do ("aim PackagingFries(Clone)", "take", "aim AnchorFries", "drop");
		Assert.Equal (1, FG.BurgerPoints);
	}

	[Fact]
	public void Oil_costs_20_for_3_units_and_is_refused_below_20 () {
		var fryer = Get<FryerCrudes> ("fryer");
		// 19 is refused and oil stays 3; 20 adds 3 units for 6 and leaves 0.
		M.YourMoney = 19;
		Do ("aim oil refill", "take");
		Assert.Equal (3f, fryer.oil);
		M.YourMoney = 20;
		Do ("take");
		Assert.Equal (6f, fryer.oil);
		Assert.Equal (0, M.YourMoney);
	}

	[Fact]
	public void Knife_cuts_a_whole_item_into_its_slice_and_shows_while_it_cuts () {
		Do ("aim tomato", "knife");
		Assert.True (Has ("tomato sliced"));
		Assert.False (Has ("tomato"));
		Assert.True (GT.KnifeG.activeSelf);
		Do ("wait 1");
		Assert.False (GT.KnifeG.activeSelf);
	}

	[Fact]
	public void Knife_is_refused_while_carrying () {
		Do ("aim Cutlet", "take", "aim onion", "knife");
		Assert.True (Has ("onion"));
		Assert.False (Has ("onion sliced"));
	}

	[Fact]
	public void Only_a_fried_bun_starts_a_burger () {
		Do ("wait 5", "aim tomato", "knife", "wait 1", "aim tomato sliced", "take", "aim AnchorGamburger", "drop");
		Assert.Equal (0, GT.bulochka);
		// new Ingr[7] is seven BulkaDno, the value 0, so nothing was placed.
		Assert.Equal (new Ingr[7], FG.YourHamburger);
	}

	[Fact]
	public void Burger_is_built_from_a_fried_bun_five_layers_and_a_fried_bun_then_served_and_paid () {
		// 2 pays for the second bread, so money is 0 before the bell.
		M.YourMoney = 2;
		Do ("wait 5", "aim Cutlet", "take", "aim AnchorCutlet", "drop", "aim Bread", "take", "aim AnchorBread", "drop",
			"aim Lettuce", "take", "aim AnchorLettuce", "drop", "wait 10.5",
			"aim AnchorBread", "take", "aim AnchorGamburger", "drop",
			"aim AnchorCutlet", "take", "aim AnchorGamburger", "drop",
			"aim LettuceClean(Clone)", "take", "aim AnchorGamburger", "drop");
		foreach (var whole in new[] { "tomato", "onion", "cheese" }) {
			// Each whole item is cut, then its slice, named after the Slised prefab, is stacked.
			Do ("aim " + whole, "knife", "wait 1", "aim " + Get<Slised> (whole).SlisedPrefab.name, "take", "aim AnchorGamburger", "drop");
		}
		Assert.Equal (6, GT.bulochka);
		Do ("wait 10", "aim Bread refill", "take", "aim Bread(Clone)", "take", "aim AnchorBread", "drop", "wait 10",
			"aim AnchorBread", "take", "aim AnchorGamburger", "drop");
		var built = new[] { Ingr.BulkaDno, Ingr.Meat, Ingr.Salat, Ingr.Tomato, Ingr.Onion, Ingr.Cheese, Ingr.BulkaTopchik };
		Assert.Equal (built, FG.YourHamburger);
		Assert.Equal (0, GT.bulochka);
		// +1 for each layer matching the order and -1 for each other: all seven matching gives 7
		// points, paid as 70.
		int points = FG.Inridients.Zip (built, (o, b) => o == b ? 1 : -1).Sum ();
		Do ("aim bell", "take");
		Assert.Equal (points * 10, M.YourMoney);
		Assert.False (Has ("ForYourGamburger(Clone)"));
		Assert.True (Get<CharControll> ("Costumer").Leave);
	}

	[Theory]
	[InlineData (7, 0, 70, 0, "Ok")]
	[InlineData (0, 0, -70, 1, "No")]
	[InlineData (4, 1, 20, 1, "No")]
	[InlineData (4, 2, 30, 0, "Ok")]
	public void The_bell_pays_10_a_point_and_2_points_or_less_anger_the_customer (int matching, int drinkAndFries, int money, int angry, string sound) {
		Do ("wait 5");
		// Keeps the first matching layers and shifts the rest one Ingr along (mod 7), so those
		// never match; points are 2 × matching − 7 + drinkAndFries: 4 and 1 give 2 points, 20
		// money and anger; 4 and 2 give 3 points, 30 money and "Ok".
		FG.YourHamburger = FG.Inridients.Select ((o, i) => i < matching ? o : (Ingr)(((int)o + 1) % 7)).ToArray ();
		FG.BurgerPoints += drinkAndFries;
		Do ("aim bell", "take");
		Assert.Equal (money, M.YourMoney);
		Assert.Equal (angry + "/3", M.Angry.text);
		Assert.True (Playing (sound));
	}

	[Fact]
	public void Refill_replaces_its_item_for_its_cost_or_says_no () {
		M.YourMoney = 4;
		// The Cutlet refill costs 5: 4 is refused with "No" and nothing is charged.
		Do ("aim Cutlet refill", "take");
		Assert.True (Playing ("No"));
		Assert.Equal (4, M.YourMoney);
		M.YourMoney = 5;
		Do ("take");
		Assert.True (Playing ("Ok"));
		Assert.Equal (0, M.YourMoney);
		// The old cutlet is removed and its clone takes its place, which the grill accepts.
		Assert.False (Has ("Cutlet"));
		Do ("aim Cutlet(Clone)", "take", "aim AnchorCutlet", "drop");
		Assert.True (Get<CutletButton> ("grill").ON.activeSelf);
	}

	[Fact]
	public void Third_angry_customer_brings_an_ad_and_the_lose_screen_once () {
		// An unbuilt burger is seven BulkaDno, matching only layer 0, so it scores 1 − 6 = −5 and
		// angers; each 9 s wait lets the next customer order.
		Do ("wait 9", "aim bell", "take", "wait 9", "aim bell", "take", "wait 9");
		Assert.Contains ("interstitial ad shown", Output ("aim bell", "take", "wait 1"));
		Assert.Equal ("3/3", M.Angry.text);
		Assert.True (GM.LoseScreen.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		// The lose screen's ad shows once; later frames show none.
		Assert.DoesNotContain ("ad shown", Output ("wait 1"));
	}

	[Fact]
	public void Pause_stops_the_game_behind_its_screen_and_resume_lets_it_run () {
		Do ("pause");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Has ("PauseScreen") && Has ("RestartButton") && Has ("MenuButton"));
		Do ("resume");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Has ("PauseScreen") || Has ("RestartButton") || Has ("MenuButton"));
	}

	[Fact]
	public void SoundPlay_plays_the_named_sound_alone () {
		Do ("aim fries crude", "take", "aim fryer", "drop");
		Assert.True (Playing ("Fritur"));
		Assert.DoesNotContain (GM.Sounds, s => s.name != "Fritur" && s.isPlaying);
	}

	[Fact]
	public void Interstitials_show_after_1_s_and_every_120_s_and_keep_an_earlier_pause () {
		// Paused first: both startup ads show within 1.5 s, the crosspromo object is gone, and the
		// pause and the volume are as before the ads.
		string first = Output ("pause", "wait 1.5");
		Assert.Contains ("interstitial ad shown: default", first);
		Assert.Contains ("interstitial ad shown: crosspromo", first);
		Assert.False (Has ("GBNHZCrosspromoShow"));
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1f, AudioListener.volume);
		Do ("resume");
		// The next interstitial comes about 120 s after the first: 119 s more shows none, 2 s more
		// does.
		Assert.DoesNotContain ("ad shown", Output ("wait 119"));
		Assert.Contains ("interstitial ad shown: default", Output ("wait 2"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void A_closed_rewarded_ad_pays_30_and_unpauses () {
		// The ad stub shows and closes the ad at once.
		Do ("pause", "reward");
		Assert.True (Loading.activeSelf);
		Do ("wait 2");
		Assert.Equal (30, M.YourMoney);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Loading.activeSelf);
	}

	[Fact]
	public void Without_a_rewarded_ad_the_button_resets_after_3_5_s () {
		// With no fill the loading sign stays through 3 s and is gone by 4 s, with no reward
		// object left and no money paid.
		HeyzapAds.noFill = true;
		Do ("reward", "wait 3");
		Assert.True (Loading.activeSelf);
		Do ("wait 1");
		Assert.False (Loading.activeSelf);
		Assert.False (Has ("GBNHZshowReward(Clone)"));
		Assert.Equal (0, M.YourMoney);
	}

	[Fact]
	public void Link_buttons_open_the_channel () {
		const string channel = "(open https://video.example/channel/sample-studio?sub_confirmation=1)";
		// Checked through the address that the stub's OpenURL prints; both buttons open the same
		// one.
		Assert.Contains (channel, Output ("url"));
		Assert.Contains (channel, Output ("youtube"));
	}

	[Fact]
	public void Resizer_moves_button_x_by_screen_over_design_aspect_at_start_and_on_U () {
		var button = GameObject.Find ("UrlButton").transform;
		// At the 1024 × 768 start x stays 100; a new screen size alone changes nothing until U is
		// pressed, then x = 100 × (16/9) / (4/3) ≈ 133.33.
		Assert.Equal (100f, button.position.x, 3);
		Do ("screen 1920 1080");
		Assert.Equal (100f, button.position.x, 3);
		Do ("key U");
		Assert.Equal (100f * (16f / 9f) / (4f / 3f), button.position.x, 3);
	}
}
