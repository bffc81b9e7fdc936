// Stand-in for the Tapdaq ad service wrapper: a scene component that serves no ads; each call prints one line.
using System;
using UnityEngine;

public class TapdaqManager : MonoBehaviour
{
    public static void RequestAd() => Console.WriteLine("ads: request tapdaq ad");
    public static void showVidAd() => Console.WriteLine("ads: show tapdaq video ad");
    public static void ShowInterstatialAd() => Console.WriteLine("ads: show tapdaq interstitial ad");
    public void showPlayHaven2() => Console.WriteLine("ads: show playhaven ad");
    public void showMainMenu() => Console.WriteLine("ads: show main menu ad");
    public void HideMainMenuAd() => Console.WriteLine("ads: hide main menu ad");
}
