/*
 * Implements in-app billing in memory: every purchase succeeds at once, and it is kept so that
 * later purchase queries report it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.InAppBilling;

namespace MemoryCard.Tests
{
    /// <summary>
    /// Billing whose purchases complete, for the tests that set their own answer.
    /// </summary>
    internal class PaidBilling : IInAppBilling
    {
        /// <summary>
        /// Holds the last purchase made. It is null until PurchaseAsync runs, and each new purchase
        /// replaces it.
        /// </summary>
        private InAppBillingPurchase _purchase;

        public Task<bool> ConnectAsync() => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        /// <summary>
        /// Returns an empty list until something is bought, whatever the item type.
        /// </summary>
        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType) =>
            Task.FromResult<IEnumerable<InAppBillingPurchase>>(_purchase == null ? new InAppBillingPurchase[0] : new[] { _purchase });

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
        {
            _purchase = new InAppBillingPurchase { ProductId = productId, PurchaseToken = "token", State = PurchaseState.Purchased };
            return Task.FromResult(_purchase);
        }

        /// <summary>
        /// Marks the recorded purchase acknowledged and returns true, so PurchaseAsync must have
        /// run first.
        /// </summary>
        public Task<bool> AcknowledgePurchaseAsync(string purchaseToken) => Task.FromResult(_purchase.IsAcknowledged = true);

        public Task<bool> ConsumePurchaseAsync(string productId, string purchaseToken) => Task.FromResult(true);
    }
}
