/*
 * Fills the infinite pack purchase form texts with the shared plan rows and the
 * PayWithCardButtonText button text. It blanks the extra features title and keeps every base
 * default.
 */
using Monetization.Resources;

namespace Monetization.Services.TextProviders.PackForms
{
    public class InfinitePackFormsTextProvider : PackFormsTextProviderBase
    {
        public InfinitePackFormsTextProvider()
        {
            PurchaseHeader = Resources.Monetization.FACInfinitePackPurchaseHeader;
            PurchaseBodyTopText = Resources.Monetization.FACInfinitePackPurchaseBodyTop;
            PurchaseBodyDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextFirstRow;
            PurchaseBodyAdditionalDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextSecondRow;
            PayPalButtonText = Resources.Monetization.PayPalButtonText;
            PayWithCardButtonText = Resources.Monetization.PayWithCardButtonText;
            // Set to an empty string rather than left null, so readers of ExtraFeaturesTitle get a
            // string. The base's three-item ExtraFeaturesList is left in place.
            ExtraFeaturesTitle = string.Empty;
        }
    }
}
