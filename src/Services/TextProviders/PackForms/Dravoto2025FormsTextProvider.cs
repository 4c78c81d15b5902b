/*
 * Two providers that take an offer price and currency and fill the Dravoto offer text slots of
 * PackFormsTextProviderBase. Each one splices the price into one of the three
 * OfferMegaPackDravoto2025 parts: the first provider uses Part3 and the second uses Part2. Every
 * other text comes straight from resources.
 */
using System.Collections.Generic;
using System.Globalization;
using Monetization.Resources;

namespace Monetization.Services.TextProviders.PackForms
{
    public class Dravoto2025FormsTextProvider : PackFormsTextProviderBase
    {

        /// <summary>
        /// Leaves PurchaseHeader, both button texts and ExtraFeaturesTitle unset, so they stay
        /// null. ExtraFeaturesList keeps the base's three default items.
        /// </summary>
        public Dravoto2025FormsTextProvider(decimal price, string currency)
        {
            PurchaseBodyTopText = Resources.Monetization.CriticalUpdateOfferHeaderDravoto20XX;
            PurchaseBodyDescriptionText = Resources.Monetization.DescriptionOfferMegaPackDravoto20XXPart1;
            DescriptionTextForUnlimitedOfferBlackPart = Resources.Monetization.DescriptionOfferMegaPackDravoto20XXPart2;
            PurchaseBodyAdditionalDescriptionText = Resources.Monetization.DescriptionOfferMegaPackDravoto20XXPart3;
            AdditionalDescriptionTextForUnlimitedOffer = Resources.Monetization.DescriptionBottomOfferMegaPackDravoto20XX;

            OfferMegaPackDravoto2025Part1 = Resources.Monetization.OfferMegaPackDravoto20XXPart1;
            OfferMegaPackDravoto2025Part2 = Resources.Monetization.OfferMegaPackDravoto20XXPart2;
            // The price is formatted with the invariant culture, so the decimal separator is
            // always a period whatever the user's locale. Decimal formatting also keeps the scale,
            // so 9.99m gives "9.99", 10m gives "10" and 10.00m gives "10.00". The price fills {0}
            // and the currency fills {1}; a placeholder above {1} in the resource would make
            // string.Format throw FormatException.
            OfferMegaPackDravoto2025Part3 = string.Format(Resources.Monetization.OfferMegaPackDravoto20XXPart3,
                price.ToString(CultureInfo.InvariantCulture), currency);
        }
    }

    public class FvcDravoto20XXFormsTextProvider : PackFormsTextProviderBase
    {

        /// <summary>
        /// Unlike Dravoto2025FormsTextProvider, this provider leaves
        /// PurchaseBodyAdditionalDescriptionText null and lets
        /// DescriptionTextForUnlimitedOfferBlackPart keep the base default.
        /// </summary>
        public FvcDravoto20XXFormsTextProvider(decimal price, string currency)
        {
            PurchaseBodyTopText = Resources.Monetization.CriticalUpdateOfferHeaderFvcDravoto20XX;
            PurchaseBodyDescriptionText = Resources.Monetization.DescriptionOfferMegaPackFvcDravoto20XXPart1;
            AdditionalDescriptionTextForUnlimitedOffer = Resources.Monetization.DescriptionBottomOfferMegaPackFvcDravoto20XX;

            OfferMegaPackDravoto2025Part1 = Resources.Monetization.OfferMegaPackFvcDravoto20XXPart1;
            // The price and currency go into Part2 here, using the same invariant formatting and
            // {0}/{1} placement as the other provider.
            OfferMegaPackDravoto2025Part2 = string.Format(Resources.Monetization.OfferMegaPackFvcDravoto20XXPart2,
                price.ToString(CultureInfo.InvariantCulture), currency);
            OfferMegaPackDravoto2025Part3 = Resources.Monetization.OfferMegaPackFvcDravoto20XXPart3;

            // Replaces the base's three default feature strings with a new list of four.
            ExtraFeaturesList = new List<string>
            {
                    Resources.Monetization.OfferMegaPackFvcDravoto20XXFeature1,
                    Resources.Monetization.OfferMegaPackFvcDravoto20XXFeature2,
                    Resources.Monetization.OfferMegaPackFvcDravoto20XXFeature3,
                    Resources.Monetization.OfferMegaPackFvcDravoto20XXFeature4
            };
        }
    }
}
