/*
 * Declares the shopping cart's all-features title and special offer texts.
 */
namespace Monetization.Services.TextProviders.ShoppingCart
{
    public interface IShoppingCartAllFeaturesTextProvider
    {
        string InAppCheckoutAllProductFeaturesTitle { get; }
        string InAppCheckoutSpecialOffer { get; }
    }
}
