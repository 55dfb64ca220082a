/*
 * Runs the no-ads purchase panel. Awake hides the restore controls and registers this object for
 * purchase callbacks. The initialization callbacks show the IAP section only to users who are not
 * premium. A completed purchase hides the section and turns ads off through GAME.GAMEMANAGER.
 */
using QuadaNia.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class IAPHandleDelegate : MonoBehaviour, IPurchaseDelegate
{
    [SerializeField]
    private PopupWindow infoPopup;
    [SerializeField]
    private Image restoreImg;
    [SerializeField]
    private Button restoreBtn;
    [SerializeField]
    private RectTransform iapSection;


    /// <summary>
    /// Product identifier that SubmitPurchase sends.
    /// </summary>
    private const string _noAdId = "123456789";

    void Awake()
    {
        internalInitialize();
        VoodooSauce.RegisterPurchaseDelegate(this);
    }

    void disableView()
    {
        iapSection.gameObject.SetActive(false);
    }

    void enableView()
    {
        iapSection.gameObject.SetActive(true);
    }

    void internalInitialize()
    {
        restoreImg.enabled = false;
        // Disabling the Button component stops it taking clicks, while the image is hidden
        // separately.
        restoreBtn.enabled = false;
    }


    // Update is called once per frame
    void Update()
    {
        
    }


    public void PurchaseNoAd()
    {
        // Only opens the info popup; the purchase itself is sent by SubmitPurchase.
        infoPopup.Show();
    }

    public void SubmitPurchase()
    {
        VoodooSauce.Purchase(_noAdId);
    }

    void showInfoPopup()
    {

    }

    public void RestorePurchase()
    {
        VoodooSauce.RestorePurchases();
    }

    #region Purchase Callbacks

    /// <summary>
    /// Shows or hides the section from the premium state reported once initialization succeeds.
    /// </summary>
    public void OnInitializeSuccess()
    {
        if (VoodooSauce.IsPremium())
        {
            disableView();
        }
        else
        {
            enableView();
        }
    }

    public void OnInitializeFailure(InitializationFailureReason reason)
    {
        disableView();


    }

    /// <summary>
    /// productId is not checked, so any completed purchase hides the section and disables ads.
    /// </summary>
    public void OnPurchaseComplete(string productId)
    {
        disableView();
        GAME.GAMEMANAGER.DisableAd();
    }

    public void OnPurchaseFailure(string productId, PurchaseFailureReason reason)
    {

    }
    #endregion
}
