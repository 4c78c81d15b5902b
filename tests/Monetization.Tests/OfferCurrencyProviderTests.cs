/*
 * Checks that OfferCurrencyProvider gives Euro for "fr", even in lower case, and Usd for "US".
 */
using Monetization.Payments;
using Monetization.Services;
using Xunit;

namespace Monetization.Tests {
	public class OfferCurrencyProviderTests {
		[Theory]
		[InlineData("fr", Currency.Euro)]
		[InlineData("US", Currency.Usd)]
		public void EuroCountriesIgnoringCase_OthersUsd(string country, Currency expected) {
			Assert.Equal(expected, new OfferCurrencyProvider(country).GetCurrency());
		}
	}
}
