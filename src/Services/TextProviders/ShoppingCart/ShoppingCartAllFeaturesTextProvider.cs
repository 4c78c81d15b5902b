/*
 * Default shopping cart feature texts: both the all-features title and the special offer line are
 * read from resources on each access.
 */
namespace Monetization.Services.TextProviders.ShoppingCart
{
    using Monetization.Resources;

    public class ShoppingCartAllFeaturesTextProvider : IShoppingCartAllFeaturesTextProvider
    {
        public string InAppCheckoutAllProductFeaturesTitle => Monetization.InappCheckoutAllProductFeaturesTitle;
        public string InAppCheckoutSpecialOffer => Monetization.InappCheckoutSpecialOffer;
    }
}
