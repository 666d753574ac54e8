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
    public class HZAd<TKind>
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static AdDisplayListener listener;
        static bool available;

        public static void Fetch(string tag = "default")
        {
            available = HeyzapAds.started;
            Console.WriteLine(typeof(TKind).Name + " fetch " + tag + (available ? ": available" : ": fetch_failed"));
        }

        public static bool IsAvailable() { return available; }
        public static void Show() { Show("default"); }
        public static void SetDisplayListener(AdDisplayListener listener) { HZAd<TKind>.listener = listener; }

        protected static void Show(string tag)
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

        static void Tell(string state, string tag)
        {
            Console.WriteLine(typeof(TKind).Name + " " + tag + ": " + state);
            if (listener != null) listener(state, tag);
        }
    }

    public class HZInterstitialAd : HZAd<HZInterstitialAd>
    {
        public static void ShowWithOptions(HZShowOptions options) { Show(options.Tag); }
    }

    public class HZIncentivizedAd : HZAd<HZIncentivizedAd>
    {
    }
}
