/*
 * Wraps the SDK's advertising calls (banner, interstitial, rewarded video, cross-promo and
 * premium) behind static methods. Initialize runs its body once: it resets the interstitial
 * counter and shows a banner when GAME.ADS_OTHERS_ON is set. TriggerInter adds points and shows an
 * interstitial each time maxCount is reached, but only for users who are not premium.
 */
using System;
using UnityEngine;
using Voodoo.Sauce.Internal.CrossPromo.Models;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// ShowRewardVideo passes the delegate value held at call time, so handlers must be attached
    /// before the video is requested.
    /// </summary>
    public static Action<bool> OnRewardDone;
    public static Action<AssetModel> OnCrossDone;
    static bool isInitialized = false;
    static Action<AssetModel> crossSuccessAction;
    static Action crossFailureAction;

    /// <summary>
    /// Interstitial points gathered since the last interstitial was shown; maxCount is the
    /// threshold.
    /// </summary>
    static int counter = 0;
    static int maxCount = 3;

    public AdsManager() { }
    public static void Initialize(bool adsOn = true)
    {
        // Because of this guard, later calls neither reset counter nor show a second banner.
        if (!isInitialized)
        {
            counter = 0;
            isInitialized = true;
            if (GAME.ADS_OTHERS_ON)
            {
                ShowBanner();
            }
        }
    }

    /// <summary>
    /// With maxCount 3, three calls with sum 1 show one interstitial. A single call with sum 5 also
    /// shows one, and the extra 2 points are dropped because counter resets to 0.
    /// </summary>
    public static void TriggerInter(int sum = 1)
    {
        if (!VoodooSauce.IsPremium())
        {
            counter += sum;
            if (counter >= maxCount)
            {
                counter = 0;
                ShowInter();
            }
        }
    }

    static void crossSuccess(AssetModel am)
    {

    }

    static void crossFailure()
    {

    }

    public static void EnablePremium()
    {
        VoodooSauce.EnablePremium();
    }

    public static void HideCrossPromo()
    {
        VoodooSauce.HideCrossPromo();
    }
    public static void ShowCrossPromo()
    {
        // Hands the two private callbacks to the SDK as its success and failure handlers.
        VoodooSauce.ShowCrossPromo(crossSuccess, crossFailure);
    }

    public static void HideBanner()
    {
        VoodooSauce.HideBanner();
    }
    public static void ShowBanner()
    {
        VoodooSauce.ShowBanner(null);
    }

    public static void ShowInter()
    {
        VoodooSauce.ShowInterstitial(null);
    }
    
    public static void ShowRewardVideo()
    {
        VoodooSauce.ShowRewardedVideo(OnRewardDone);
    }

    private void Update()
    {
        if (VoodooSauce.IsPremium())
        {
        }
    }
}
