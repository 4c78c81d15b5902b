/*
 * Picks the offer currency from a country code given once at construction. Codes in the fixed list
 * get Euro and all others get USD.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monetization.Payments;

namespace Monetization.Services
{
    public class OfferCurrencyProvider : IOfferCurrencyProvider
    {
        private readonly bool _isEuroCountry;

        private readonly IEnumerable<string> _euroCountries = new List<string>()
        {
            "AT",
            "BE",
            "DE",
            "GR",
            "IE",
            "ES",
            "IT",
            "CY",
            "LV",
            "LT",
            "LU",
            "MT",
            "NL",
            "PT",
            "SK",
            "SI",
            "FI",
            "FR",
            "EE",
            "CH",
            "DK",
            "NO",
            "PL",
            "TW",
        };

        public OfferCurrencyProvider(string countryCode)
        {
            // The match ignores case, so "de" and "DE" both give Euro. A null code or an unlisted
            // one such as "US" matches nothing and gives USD.
            _isEuroCountry = _euroCountries.Any(x => x.Equals(countryCode, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Gets currency.
        /// </summary>
        /// <returns>
        /// Currency based on Country.
        /// </returns>
        public Currency GetCurrency()
        {
            if (_isEuroCountry)
            {
                return Currency.Euro;
            }

            return Currency.Usd;
        }
    }
}
