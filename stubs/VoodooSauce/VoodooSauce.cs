// Stand-in for the VoodooSauce ad and billing SDK (not rebuilt): ads are plain, billing answers
// unpaid. IsPremium stays false until the game's own EnablePremium runs.
using System;
using UnityEngine.Purchasing;
using Voodoo.Sauce.Internal.CrossPromo.Models;

public static class VoodooSauce
{
    public static bool BannerShown;
    public static bool CrossPromoShown;
    public static int InterstitialCount;
    public static int RewardedVideoCount;
    private static bool premium;
    private static IPurchaseDelegate listener;

    public static bool IsPremium()
    {
        return premium;
    }

    public static void EnablePremium()
    {
        premium = true;
    }

    public static void ShowBanner(Action onShown)
    {
        BannerShown = true;
    }

    public static void HideBanner()
    {
        BannerShown = false;
    }

    public static void ShowInterstitial(Action onClosed)
    {
        InterstitialCount++;
    }

    /// <summary>
    /// The video plays to its end, so the callback hears true.
    /// </summary>
    public static void ShowRewardedVideo(Action<bool> onComplete)
    {
        RewardedVideoCount++;
        if (onComplete != null)
        {
            onComplete(true);
        }
    }

    public static void ShowCrossPromo(Action<AssetModel> onSuccess, Action onFailure)
    {
        CrossPromoShown = true;
    }

    public static void HideCrossPromo()
    {
        CrossPromoShown = false;
    }

    /// <summary>
    /// The store is reported ready at once.
    /// </summary>
    public static void RegisterPurchaseDelegate(IPurchaseDelegate purchaseDelegate)
    {
        listener = purchaseDelegate;
        purchaseDelegate.OnInitializeSuccess();
    }

    /// <summary>
    /// No store can be reached here: every purchase fails.
    /// </summary>
    public static void Purchase(string productId)
    {
        listener.OnPurchaseFailure(productId, PurchaseFailureReason.PurchasingUnavailable);
    }

    /// <summary>
    /// Nothing was bought, so nothing is restored.
    /// </summary>
    public static void RestorePurchases()
    {
    }
}
