// Stands in for Plugin.InAppBilling's IInAppBilling: the store's billing calls the app makes.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public interface IInAppBilling
    {
        Task<bool> ConnectAsync();

        Task DisconnectAsync();

        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);

        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType);

        Task<bool> AcknowledgePurchaseAsync(string purchaseToken);

        Task<bool> ConsumePurchaseAsync(string productId, string purchaseToken);
    }
}
