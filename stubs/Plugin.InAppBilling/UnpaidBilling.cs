// Stands in for Plugin.InAppBilling's store billing: a store where nothing has been or can be paid.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    internal class UnpaidBilling : IInAppBilling
    {
        /// <summary>
        /// Connects to no store and always reports success, whereas the plugin connects to the
        /// platform's billing service.
        /// </summary>
        public Task<bool> ConnectAsync()
        {
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            return Task.FromResult(Enumerable.Empty<InAppBillingPurchase>());
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
        {
            // Always fails, unlike the plugin, which opens the store's purchase dialog.
            return Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException("Not paid: " + productId + " cannot be bought here."));
        }

        public Task<bool> AcknowledgePurchaseAsync(string purchaseToken)
        {
            return Task.FromResult(false);
        }

        public Task<bool> ConsumePurchaseAsync(string productId, string purchaseToken)
        {
            return Task.FromResult(false);
        }
    }
}
