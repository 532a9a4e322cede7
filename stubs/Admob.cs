// Stand-in for the AdMob ad plug-in (not its code): keeps the unit ids and "shows" an ad by printing a
// line and keeping it in shown. No network: an interstitial loads over one frame, as a real load takes time.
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
        bool testing;
        int readyFrame = -1;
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

        public void loadInterstitial() => readyFrame = interstitialId != "" ? UnityEngine.Engine.frame + 1 : -1;

        public bool isInterstitialReady() => readyFrame >= 0 && UnityEngine.Engine.frame >= readyFrame;

        public void showInterstitial()
        {
            readyFrame = -1;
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
