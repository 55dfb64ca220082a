// Stand-in for Unity IAP's UnityEngine.Purchasing.PurchaseFailureReason.
namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
        PurchasingUnavailable
    }
}
