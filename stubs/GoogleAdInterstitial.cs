// Stand-in for the interstitial ad wrapper: the ad service is not rebuilt here, so ShowAd only
// prints that an interstitial ad is shown.
using UnityEngine;

public class GoogleAdInterstitial : MonoBehaviour
{
    public bool isGameOver;

    public void ShowAd()
    {
        System.Console.WriteLine("An interstitial ad is shown");
    }
}
