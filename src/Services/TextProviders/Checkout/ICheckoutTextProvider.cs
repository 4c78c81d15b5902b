/*
 * Declares the title, description and footer texts of a checkout.
 */
namespace Monetization.Services.TextProviders.Checkout
{
    public interface ICheckoutTextProvider
    {
        string Title { get; }
        string Description { get; }
        string CheckoutFooter { get; }
    }
}
