namespace SplitTesting.Tests
{
    /// <summary>
    /// The improved offer texts; off until the program turns them on.
    /// </summary>
    public static class ImprovedOffers
    {
        public static bool IsEnabled { get; set; }
    }
}
