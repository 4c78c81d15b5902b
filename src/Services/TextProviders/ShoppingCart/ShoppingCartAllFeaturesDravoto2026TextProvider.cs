/*
 * Shopping cart feature texts for the 2026 offers: the all-features title is always empty, and a
 * year-specific special offer line is used.
 */
namespace Monetization.Services.TextProviders.ShoppingCart
{
    using Monetization.Resources;

    public class ShoppingCartAllFeaturesDravoto2026TextProvider : IShoppingCartAllFeaturesTextProvider
    {
        public string InAppCheckoutAllProductFeaturesTitle => string.Empty;
        public string InAppCheckoutSpecialOffer => Monetization.InAppCheckoutSpecialOfferDravoto20XX;
    }
}
