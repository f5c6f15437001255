// Stands in for Plugin.InAppBilling's InAppBillingPurchase: one purchase the store reports.
namespace Plugin.InAppBilling
{
    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }

        public string PurchaseToken { get; set; }

        public PurchaseState State { get; set; }

        public bool IsAcknowledged { get; set; }
    }
}
