/*
 * Declares a subscription price provider interface with no members of its own.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface ISubscriptionPricesProvider
    {
    }
}
