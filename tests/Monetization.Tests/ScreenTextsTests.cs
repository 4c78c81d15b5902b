/*
 * Tests that text providers fill their templates. Filled asserts that each expected value appears
 * and that no brace placeholder or %PackName% token is left. Priced texts are checked under a
 * German culture, checkout texts follow a build toggle read from an environment variable, and
 * shopping-cart texts follow the static 2026 offers switch.
 */
using System;
using System.Globalization;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.Checkout;
using Monetization.Services.TextProviders.PackForms;
using Monetization.Services.TextProviders.PackInstalled;
using Monetization.Services.TextProviders.ShoppingCart;
using SplitTesting.Tests;
using Xunit;
using R = Monetization.Resources.Monetization;

namespace Monetization.Tests {
	public class ScreenTextsTests : SwitchesReset {
		/// <summary>
		/// The check for a leftover "{" catches composite-format placeholders such as "{0}" that
		/// were never filled.
		/// </summary>
		private static void Filled(string text, params string[] values) {
			foreach (var value in values) {
				Assert.Contains(value, text);
			}
			Assert.DoesNotContain("{", text);
			Assert.DoesNotContain("%PackName%", text);
		}

		[Fact]
		public void PricedTexts_FillPriceWithADotAndTheCurrencySign() {
			var culture = CultureInfo.CurrentCulture;
			// de-DE uses a comma as its decimal separator, so finding "19.99" shows the providers
			// write the price with a dot whatever the current culture.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try {
				Filled(new Dravoto2025FormsTextProvider(19.99m, "€").OfferMegaPackDravoto2025Part3, "19.99", "€");
				Filled(new FvcDravoto20XXFormsTextProvider(24.5m, "$").OfferMegaPackDravoto2025Part2, "24.5", "$");
				Filled(new MegaPackEverywhereNewDesignFormsTextProvider().PurchaseBodyDescriptionText, "80");
				// The red part for the unlimited offer must contain the current year.
				Filled(new InfinitePackFormsTextProvider().DescriptionTextForUnlimitedOfferRedPart, DateTime.Now.Year.ToString());
				// The ten empty strings fill text slots that are not under test; only the price
				// and the currency sign matter here.
				Filled(new AlreadyHaveKeyTextProviderDravoto2026("", "", "", "", "", "", "", "", "", "", 19.99m, "€").RenewalKeyOfferBlock2Line4Part3, "19.99", "€");
				Filled(new AlreadyHaveKeyTextProviderFvcDravoto2027("", "", "", "", "", "", "", "", "", "", 24.5m, "$").RenewalKeyOfferBlock2Line4Part2, "24.5", "$");
			} finally {
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void NamedTexts_FillThePackName() {
			const string thanks = "%PackName% is yours";
			// The template with the token goes in the third slot, and PackName is set after
			// construction, yet ThankYouText must show the name.
			Filled(new AlreadyHaveKeyTextProvider("", "", thanks, "", "", "", "", "", "", "") { PackName = "Gold" }.ThankYouText, "Gold");
			Filled(new AlreadyHaveKeyTextProviderDravoto2026("", "", thanks, "", "", "", "", "", "", "", 1m, "$") { PackName = "Mega" }.ThankYouText, "Mega");
			Filled(new AlreadyHaveKeyTextProviderFvcDravoto2027("", "", thanks, "", "", "", "", "", "", "", 1m, "$") { PackName = "Web" }.ThankYouText, "Web");
			var installed = new PackInstalledTextProvider("Gold Pack");
			Filled(installed.PackInstalledWindowTitle, "Gold Pack");
			Filled(installed.PackInstalledWindowText, "Gold Pack");
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void CheckoutTexts_ListTheFeaturesOfTheBuild(bool foundling) {
			// Passing null removes the variable, so the false case runs with no toggle at all.
			Environment.SetEnvironmentVariable("MONETIZATION_TOGGLES", foundling ? "FoundlingBuildConfigToggle" : null);
			var trial = new OneWeekTrialTextProvider();
			// Each build lists its own feature with a "- " prefix and must not list the other
			// build's feature.
			Assert.Contains("- " + (foundling ? R.FoundlingMegaPackFeatureNewDesign7 : R.FVCMegaPackFeatureNewDesign1), trial.Description);
			Assert.DoesNotContain(foundling ? R.FVCMegaPackFeatureNewDesign1 : R.FoundlingMegaPackFeatureNewDesign7, trial.Description);
			Assert.EndsWith(R.InappCheckoutSpecialOffer, trial.Description);
			Assert.EndsWith(R.InappCheckoutCancelTrialDescription, trial.CheckoutFooter);
			Assert.Equal(R.InappCheckoutAllProductFeaturesTitle, CheckoutTextProvider.Lifetime.Title);
			Assert.EndsWith(R.InappCheckoutFinishOneTimeChargeDescription, CheckoutTextProvider.Business.CheckoutFooter);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ShoppingCartTexts_FollowThe2026Offers(bool offers2026) {
			Dravoto20XXOffers.Is2026OffersEnabled = offers2026;
			var cart = new ShoppingCartTextProviderFactory();
			Assert.Equal(offers2026 ? R.InAppCheckoutSpecialOfferDravoto20XX : R.InappCheckoutSpecialOffer, cart.AllFeatures.InAppCheckoutSpecialOffer);
			// With the 2026 offers the all-features title is empty rather than missing.
			Assert.Equal(offers2026 ? string.Empty : R.InappCheckoutAllProductFeaturesTitle, cart.AllFeatures.InAppCheckoutAllProductFeaturesTitle);
			// The one-week trial title must mention 3 and must not mention 2.
			Assert.Contains("3", cart.OneWeekTrial.Mp3InAppCheckoutTwoProductFeaturesTitle);
			Assert.DoesNotContain("2", cart.OneWeekTrial.Mp3InAppCheckoutTwoProductFeaturesTitle);
		}
	}
}
