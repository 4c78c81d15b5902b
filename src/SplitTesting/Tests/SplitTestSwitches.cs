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

    /// <summary>
    /// The improved offer texts; off until the program turns them on.
    /// </summary>
    public static class ImprovedOffers
    {
        public static bool IsEnabled { get; set; }
    }

    public class StayOpenThreePriceOfferV2SplitTest : ISplitTest
    {
        public enum Groups
        {
            Enabled
        }
    }

    /// <summary>
    /// Enabled shows the web price page instead of the offer window.
    /// </summary>
    public class WebOfferSplitTest : ISplitTest
    {
        public enum Groups
        {
            Enabled,
            Disabled
        }
    }
}
