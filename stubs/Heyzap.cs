// Stand-in for the Heyzap ad SDK, an ad service that can't be reached here. It shows no ad: a
// fetch makes one ad available (none while noFill is set), and a show of an available ad tells
// the listener "show" and then "hide", as if the player closed it at once, and prints its tag.
using System;

namespace Heyzap {
	public static class HeyzapAds {
		public const int FLAG_DISABLE_AUTOMATIC_FETCHING = 1;

		/// <summary>
		/// Not Heyzap's: while true, fetches find no ad.
		/// </summary>
		public static bool noFill;

		public static void start (string publisherId, int options) {
			Console.WriteLine ("(ads started for " + publisherId + ")");
		}

		public static void ShowMediationTestSuite () {
			Console.WriteLine ("(ads test suite)");
		}
	}

	public class HZShowOptions {
		public string Tag;
	}

	class AdUnit {
		public Action<string, string> listener = (state, tag) => { };
		public bool available;
		public string kind;

		public void Fetch (string tag) {
			available = !HeyzapAds.noFill;
			listener (available ? "available" : "fetch_failed", tag);
		}

		public void Show (string tag) {
			if (!available) {
				listener ("failed", tag);
				return;
			}
			available = false;
			Console.WriteLine ("(" + kind + " ad shown: " + tag + ")");
			listener ("show", tag);
			listener ("hide", tag);
		}
	}

	public static class HZInterstitialAd {
		public delegate void AdDisplayListener (string adState, string adTag);
		static AdUnit ad = new AdUnit { kind = "interstitial" };

		public static void SetDisplayListener (AdDisplayListener listener) { ad.listener = (state, tag) => listener (state, tag); }
		public static void Fetch () { ad.Fetch ("default"); }
		public static void Fetch (string tag) { ad.Fetch (tag); }
		public static bool IsAvailable () { return ad.available; }
		public static void Show () { ad.Show ("default"); }
		public static void ShowWithOptions (HZShowOptions options) { ad.Show (options.Tag); }
	}

	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener (string adState, string adTag);
		static AdUnit ad = new AdUnit { kind = "rewarded" };

		public static void SetDisplayListener (AdDisplayListener listener) { ad.listener = (state, tag) => listener (state, tag); }
		public static void Fetch () { ad.Fetch ("default"); }
		public static bool IsAvailable () { return ad.available; }
		public static void Show () { ad.Show ("default"); }
	}
}
