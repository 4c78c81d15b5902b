/*
 * Declares a split test whose Groups enum has only Enabled, with value zero.
 */
namespace SplitTesting.Tests
{
    public class StayOpenThreePriceOfferV2SplitTest : ISplitTest
    {
        public enum Groups
        {
            Enabled
        }
    }
}
