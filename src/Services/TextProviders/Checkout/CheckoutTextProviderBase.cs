/*
 * Implements ICheckoutTextProvider with all three texts abstract; AllFeaturesCheckoutTextProvider
 * fills them from resources in its constructor.
 */
namespace Monetization.Services.TextProviders.Checkout
{
    public abstract class CheckoutTextProviderBase : ICheckoutTextProvider
    {
        public abstract string Title { get; }
        public abstract string Description { get; }
        public abstract string CheckoutFooter { get; }
    }
}
