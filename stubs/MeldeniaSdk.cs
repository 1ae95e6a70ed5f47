// Stand-in for the Meldenia ad SDK: no ad is shown, each call prints the ad it stands for.
using System;
using UnityEngine;

public class MeldeniaSdk
{
    public static MeldeniaSdk instance = new MeldeniaSdk();
    public bool interstitialReady = true;
    public bool videoAvailable = true;

    public bool IsReady() => interstitialReady;
    public bool isMeldeniaAdsVideoAvailable() => videoAvailable;
    public void ShowInterstitial() => Console.WriteLine("ad: interstitial");
    public void ShowMeldeniaVideoAds() => Console.WriteLine("ad: video");

    /// <summary>A rewarded video, watched to the end: its reward goes to the saved coins.</summary>
    public void ShowMeldeniaVideoAdsToContinue(int reward)
    {
        Console.WriteLine("ad: rewarded video, " + reward + " coins");
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + reward);
    }
}
