// Stands in for Plugin.InAppBilling's InAppBillingPurchaseException: a purchase the store did not complete.
using System;

namespace Plugin.InAppBilling
{
    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(string message) : base(message)
        {
        }
    }
}
