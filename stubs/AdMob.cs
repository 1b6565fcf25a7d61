// Stand-in for the ad service (SA_Singleton, AndroidAdMobController): no ads; it says on the console
// what it did, and shows only an interstitial that was loaded.
using UnityEngine;

public class SA_Singleton<T> where T : class, new()
{
    static T _instance;
    public static T instance { get { return _instance ?? (_instance = new T()); } }
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
    bool loaded;

    public void LoadInterstitialAd()
    {
        loaded = true;
        Debug.Log("Ad: interstitial loaded");
    }

    public void ShowInterstitialAd()
    {
        Debug.Log(loaded ? "Ad: interstitial shown" : "Ad: no interstitial loaded");
        loaded = false;
    }
}
