/*
 * Tests that the super-sale offer view model built by its factory writes the price in the culture
 * given to the factory. The currency sign comes from the country passed to the currency provider,
 * not from the offer's Usd currency.
 */
using System.Globalization;
using Monetization.Model.FVC;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Services.SuperSale;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackForms;
using Monetization.ViewModels;
using Xunit;

namespace Monetization.Tests {
	public class SuperSaleOfferViewModelTests {
		private static SuperSaleOfferViewModel Sale() =>
			(SuperSaleOfferViewModel)new SuperSalePackViewModelsFactory(new KeyValidationTextProvider("ThankYou"), new PremiumPackFormsTextProvider(),
				new Offer(1234.5m, Products.SuperSaleMegaPackS1WeekForFvC, PackType.MegaPack, OfferType.SpecialOffer, Currency.Usd),
				new OfferCurrencyProvider("DE"), new SuperSalePacksSetModel(), new CultureInfo("de-DE"), false).CreateOfferViewModel();

		[Fact]
		public void Price_IsWrittenInTheGivenCultureWithTheCurrencySign() {
			// 1234.5 in de-DE uses a dot to group thousands and a comma before two decimals, with
			// the sign leading: "€1.234,50".
			Assert.Equal("€1.234,50", Sale().Price);
		}

	}
}
