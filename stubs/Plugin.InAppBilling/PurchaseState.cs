// Stands in for Plugin.InAppBilling's PurchaseState: where a purchase stands.
namespace Plugin.InAppBilling
{
    public enum PurchaseState
    {
        Unknown,
        Purchased,
        Canceled,
        PaymentPending
    }
}
