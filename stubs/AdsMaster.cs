// Stand-in for the ads library (garlavio.ad), an ad service that is not rebuilt here: each call writes
// a Debug line, and no rewarded ad is ever watched unless a test sets rewardWatched itself.
using System;
using UnityEngine;

namespace garlavio.ad
{
    public static class AdsMaster
    {
        public static bool rewardWatched;

        public static void HideBanner() => Debug.Log("AdsMaster.HideBanner");
        public static void ShowBanner(Action callback) => Debug.Log("AdsMaster.ShowBanner");
        public static void ShowInterstitial(Action onShown, Action onClosed) => Debug.Log("AdsMaster.ShowInterstitial");

        public static void ShowReward(Action<bool> callback)
        {
            Debug.Log("AdsMaster.ShowReward");
            callback(rewardWatched);
        }
    }
}
