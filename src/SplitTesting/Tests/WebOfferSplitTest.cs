namespace SplitTesting.Tests
{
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
