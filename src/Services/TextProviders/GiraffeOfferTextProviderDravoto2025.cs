/*
 * Builds deal-of-the-day texts from a discount value, a price and a currency. One of two resource
 * sets is picked by the FoundlingBuildConfigToggle setting.
 */
using Toggling;
using System.Globalization;

namespace Monetization.Services.TextProviders
{
    using Monetization.Resources;

    public class GiraffeOfferTextProviderDravoto2025 : IDiscountOfferTextProvider
    {
        public string PackName { get; }
        public string PackOffer { get; }
        public string OfferText { get; }
        public string TimerText { get; }

        public GiraffeOfferTextProviderDravoto2025(int discount, decimal discountPrice, string currency)
        {
            // Both branches format the same arguments into different resource strings and both set
            // TimerText to empty, so TimerText is empty whichever branch runs.
            if (Configuration.IsEnabled<FoundlingBuildConfigToggle>())
            {
                PackName = Monetization.DealOfTheDayDravoto20XX;
                PackOffer = string.Format(Monetization.DiscountForThisPackDravoto20XX, discount);
                // Invariant formatting always uses a dot as the decimal separator, so 9.99m prints
                // as "9.99" even under a comma locale.
                OfferText = string.Format(Monetization.OnlyTodayDravoto20XX, discountPrice.ToString(CultureInfo.InvariantCulture), currency);
                TimerText = string.Empty;
            }
            else
            {
                PackName = Monetization.DealOfTheDayFvcDravoto20XX;
                PackOffer = string.Format(Monetization.DiscountForThisPackFvcDravoto20XX, discount);
                OfferText = string.Format(Monetization.OnlyTodayFvcDravoto20XX, discountPrice.ToString(CultureInfo.InvariantCulture), currency);
                TimerText = string.Empty;
            }
        }
    }
}
