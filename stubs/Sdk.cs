// Stand-in for the ad and rating SDK: interstitials are only printed, and the rating page is opened
// as a URL.
using System.Collections.Generic;
using UnityEngine;

namespace SDK.Api
{
    public class InterstitialAdControl
    {
        readonly HashSet<string> loaded = new HashSet<string>();

        public void setAdListener() { }

        public void loadAds(string placement) => loaded.Add(placement);

        public void showAds(string placement)
        {
            if (loaded.Contains(placement)) Debug.Log("interstitial " + placement);
        }
    }
}

public class ConstantSdk
{
    public static ConstantSdk sdkControl = new ConstantSdk();

    public void RateGame() => Application.OpenURL("https://store.example/rate");
}
