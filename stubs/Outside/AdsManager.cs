// Stand-in for the ad service: there is no ad network here, so the interstitial closes at once,
// and then, when exitAds is set, the game quits.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public bool exitAds;

    public void ShowInterstitial()
    {
        Debug.Log("Interstitial closed");
        if (exitAds)
            Application.Quit();
    }
}
