namespace SplitTesting.Tests
{
    /// <summary>
    /// The seasonal offers; off until the program turns them on.
    /// </summary>
    public static class Dravoto20XXOffers
    {
        public static bool Is2026OffersEnabled { get; set; }
        public static bool Is2027OffersEnabled { get; set; }
    }
}
