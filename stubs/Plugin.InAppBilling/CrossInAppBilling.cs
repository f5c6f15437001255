// Stands in for Plugin.InAppBilling's CrossInAppBilling: the billing in use, unpaid unless a test sets another.
namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; set; } = new UnpaidBilling();
    }
}
