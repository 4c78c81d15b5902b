/*
 * Builds the deal-of-the-day texts for a pack from a title, a discount value, a price and a
 * currency. Which resource strings are used depends on a split test and a holiday check.
 */
using Common.Monetization;
using System.Globalization;

namespace Monetization.Services.TextProviders
{
    public class GiraffeOfferTextProvider : IDiscountOfferTextProvider
    {
        public string PackName { get; }
        public string PackOffer { get; }
        public string OfferText { get; }
        public string TimerText { get; }

        public GiraffeOfferTextProvider(string title, int discount, decimal discountPrice, string currency)
        {
            PackName = title;
            // With the improved-offers test on, the pack offer text is used as it stands and the
            // discount value is not inserted.
            PackOffer = SplitTesting.Tests.ImprovedOffers.IsEnabled ? Resources.Monetization.DiscountForThisPackWS608 : string.Format(Resources.Monetization.DiscountForThisPack, discount);
            OfferText = string.Format(SplitTesting.Tests.ImprovedOffers.IsEnabled ? Resources.Monetization.OnlyTodayWS608 : Resources.Monetization.OnlyToday, discountPrice.ToString(CultureInfo.InvariantCulture), currency);
            TimerText = Resources.Monetization.ThisOfferWillExpire;

            // Checked last, so it overrides the split-test choices: on Christmas the name, offer
            // and price texts are replaced, while TimerText keeps its value.
            if (HolidayCalendar.Instance.IsChristmas)
            {
                PackName = Resources.Monetization.ChristmasDealOfTheDay;
                PackOffer = Resources.Monetization.DiscountForThisPackWS608;
                OfferText = string.Format(Resources.Monetization.ChristmasDiscountOnlyTodayText, discountPrice.ToString(CultureInfo.InvariantCulture), currency);
            }
        }
    }
}
