/*
 * Declares the offers' currency; ToCurrencySign maps only Usd and Euro to a sign.
 */
using Monetization.Payments;

namespace Monetization.Services
{
    public interface IOfferCurrencyProvider
    {
        Currency GetCurrency();
    }
}
