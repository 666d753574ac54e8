// Stand-in for the Heyzap ad SDK (not Heyzap's code): an ad network that always has an ad once
// started. Fetch makes an ad available; Show tells the listener "show" then "hide" (the ad is seen
// and closed at once) and uses the ad up, or "failed" when none is there. Each event is printed.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        // Set by start; the host may clear it to stand for a network that sends no ads.
        public static bool started;

        public static void start(string publisherId, int options)
        {
            started = true;
            Console.WriteLine("Heyzap started");
        }

        public static void ShowMediationTestSuite() { Console.WriteLine("Heyzap mediation test suite"); }
    }

    public class HZShowOptions
    {
        public string Tag = "default";
    }

    /// <summary>One kind of ad: whether one is fetched, and the listener told of each show.</summary>
    class HZAdUnit
    {
        readonly string kind;
        public Action<string, string> listener;
        public bool available;

        public HZAdUnit(string kind) { this.kind = kind; }

        public void Fetch(string tag)
        {
            available = HeyzapAds.started;
            Console.WriteLine("Heyzap " + kind + " fetch " + tag + (available ? ": available" : ": fetch_failed"));
        }

        public void Show(string tag)
        {
            if (!available)
            {
                Tell("failed", tag);
                return;
            }
            available = false;
            Tell("show", tag);
            Tell("hide", tag);
        }

        void Tell(string state, string tag)
        {
            Console.WriteLine("Heyzap " + kind + " " + tag + ": " + state);
            if (listener != null) listener(state, tag);
        }
    }

    public class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static readonly HZAdUnit unit = new HZAdUnit("interstitial");

        public static void Fetch(string tag = "default") { unit.Fetch(tag); }
        public static bool IsAvailable() { return unit.available; }
        public static void Show() { unit.Show("default"); }
        public static void ShowWithOptions(HZShowOptions options) { unit.Show(options.Tag); }
        public static void SetDisplayListener(AdDisplayListener listener) { unit.listener = (state, tag) => listener(state, tag); }
    }

    public class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static readonly HZAdUnit unit = new HZAdUnit("incentivized");

        public static void Fetch(string tag = "default") { unit.Fetch(tag); }
        public static bool IsAvailable() { return unit.available; }
        public static void Show() { unit.Show("default"); }
        public static void SetDisplayListener(AdDisplayListener listener) { unit.listener = (state, tag) => listener(state, tag); }
    }
}
