using Monetization.Payments;

namespace Monetization.Services
{
    /// <summary>
    /// Offers are always priced in USD, whatever the country.
    /// </summary>
    public class UsdOfferCurrencyProvider : IOfferCurrencyProvider
    {
        /// <summary>
        /// Gets currency.
        /// </summary>
        /// <returns>
        /// Always USD.
        /// </returns>
        public Currency GetCurrency()
        {
            return Currency.Usd;
        }
    }
}
