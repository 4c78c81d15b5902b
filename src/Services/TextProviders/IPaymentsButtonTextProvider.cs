/*
 * Declares the PayPal and card button labels; IPackFormsTextProvider inherits both.
 */
namespace Monetization.Services.TextProviders
{
    public interface IPaymentsButtonTextProvider
    {
        string PayPalButtonText { get; }
        string PayWithCardButtonText { get; }
    }
}
