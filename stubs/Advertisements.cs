// Stand-in for Unity Ads (an ad service, not rebuilt): an interstitial is printed and closes at once; the
// banner is only a shown or hidden flag.
using System;

namespace UnityEngine.Advertisements {
    public static class Advertisement {
        public static void Show(string szPlacement, Action cbClosed) {
            Console.WriteLine("interstitial: " + szPlacement);
            cbClosed();
        }

        public static class Banner {
            public static bool isShowing { get; private set; }
            public static void Show(string szPlacement) => isShowing = true;
            public static void Hide() => isShowing = false;
        }
    }
}
