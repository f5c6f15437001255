namespace MemoryCard.Settings
{
    public static class BuyFunctionSettings
    {
        // Kept in memory only: billing's answer sets it at each start and after a purchase.
        public static bool IsBuyAddPhoto { get; set; }
    }
}
