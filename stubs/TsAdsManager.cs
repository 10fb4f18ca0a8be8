// Stand-in for the game's ads manager (ad and store services, not rebuilt): each call prints
// "ad NAME" on the player's output and shows nothing.
using UnityEngine;

public static class TsAdsManager
{
    public static void RateUs()
    {
        Show("RateUs");
    }

    public static void ShowChartboost()
    {
        Show("ShowChartboost");
    }

    public static void InitializeAdmobInterstitial()
    {
        Show("InitializeAdmobInterstitial");
    }

    public static void ShowAdmobInterstitial()
    {
        Show("ShowAdmobInterstitial");
    }

    public static void ShowUnityAd()
    {
        Show("ShowUnityAd");
    }

    static void Show(string name)
    {
        Engine.output.WriteLine("ad " + name);
    }
}
