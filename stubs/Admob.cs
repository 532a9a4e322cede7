// Stand-in for the AdMob ad plug-in (not its code): keeps the unit ids and "shows" an ad by printing a
// line and keeping it in shown. No network.
using System;
using System.Collections.Generic;

namespace admob
{
    public enum AdSize { Banner }

    public enum AdPosition { BOTTOM_CENTER }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        string bannerId, interstitialId;
        bool testing, interstitialReady;
        public readonly List<string> shown = new List<string>();

        public static Admob Instance() => instance;

        public void initAdmob(string bannerID, string fullID)
        {
            bannerId = bannerID;
            interstitialId = fullID;
        }

        public void setTesting(bool value) => testing = value;

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            if (bannerId != "") Show($"banner {size} {position} {marginY} {instanceName}");
        }

        public void loadInterstitial() => interstitialReady = interstitialId != "";

        public bool isInterstitialReady() => interstitialReady;

        public void showInterstitial()
        {
            interstitialReady = false;
            Show("interstitial " + interstitialId);
        }

        void Show(string ad)
        {
            ad += testing ? " (test)" : "";
            shown.Add(ad);
            Console.WriteLine("ad: " + ad);
        }
    }
}
