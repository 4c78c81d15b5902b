/*
 * Exposes the checkout texts for the one-week trial cart, each read from resources on every
 * access. It implements no interface and is handed out by the factory's OneWeekTrial property.
 */
namespace Monetization.Services.TextProviders.ShoppingCart
{
    using Monetization.Resources;

    public class ShoppingCartOneWeekTrialTextProvider
    {
        public string InAppCheckoutTwoProductFeaturesTitle => Monetization.InappCheckoutTwoProductFeaturesTitle;
        /// <summary>
        /// Replaces every "2" character in the two-features title with "3", not only the first one,
        /// to produce the Mp3 variant.
        /// </summary>
        public string Mp3InAppCheckoutTwoProductFeaturesTitle => Monetization.InappCheckoutTwoProductFeaturesTitle.Replace("2", "3");
        public string InAppCheckoutPartialProductFeaturesTitle => Monetization.InappCheckoutPartialProductFeaturesTitle;
        public string InAppCheckoutSpecialOffer => Monetization.InappCheckoutSpecialOffer;

        public string InAppCheckoutPromoDescription => Monetization.InappCheckoutPromoDescription;

        public string InAppCheckoutFinishOneTimeChargeDescription => Monetization.InappCheckoutFinishOneTimeChargeDescription;

        public string InAppCheckoutCancelTrialDescription => Monetization.InappCheckoutCancelTrialDescription;

        public string InappCheckoutBuyWeekTrialSpecialOffer => Monetization.InappCheckoutBuyWeekTrial;
    }
}
