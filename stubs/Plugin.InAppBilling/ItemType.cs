// Stands in for Plugin.InAppBilling's ItemType: a one-time product or a subscription.
namespace Plugin.InAppBilling
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }
}
