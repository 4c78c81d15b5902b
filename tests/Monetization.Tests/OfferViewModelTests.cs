/*
 * Tests check how the offer view model reacts to its list of offers. It rejects a list with a
 * repeated offer type and picks a price layout from the number of offers. It also tracks the
 * selected offer together with the captions taken from the text provider. Hiding and then showing
 * the model puts the selection back on the first offer, the year one, and restores its captions.
 * The payment commands pass the current selection to the subscribed handlers, and IsBusy is
 * checked while PayPal runs and again after hiding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monetization.Payments;
using Monetization.Services.TextProviders.PackForms;
using Monetization.ViewModels;
using SplitTesting;
using SplitTesting.Tests;
using Xunit;

namespace Monetization.Tests {
	public class OfferViewModelTests : SwitchesReset {
		private const OfferType Year = OfferType.UnlimitedOneYear;
		private const OfferType Month = OfferType.UnlimitedOneMonth;

		[Fact]
		public void RepeatedOfferType_IsRefused() {
			// Two Month entries make a type repeat, so building the view model must throw before
			// any selection can be made.
			Assert.Throws<ArgumentException>(() => Make.OfferVm(Make.Offers(Year, Month, Month)));
		}

		[Theory]
		[InlineData(2, OfferPricesViewType.TwoPrices)]
		[InlineData(3, OfferPricesViewType.ThreePrices)]
		[InlineData(4, OfferPricesViewType.FourPrices)]
		[InlineData(5, OfferPricesViewType.TwoPrices)]
		public void Layout_FollowsTheOfferCount(int count, OfferPricesViewType expected) {
			// Five distinct types mean any prefix of length 2 to 5 has no repeats. Counts 2, 3 and
			// 4 each get their own layout, while 5 falls back to TwoPrices.
			var types = new[] { Year, Month, OfferType.UnlimitedOneWeek, OfferType.OneYear, OfferType.UnlimitedLifetime };
			Assert.Equal(expected, Make.OfferVm(Make.Offers(types.Take(count).ToArray())).OfferPricesViewType);
		}

		[Fact]
		public void Selection_ChangesOfferAndCaptions_AndShowingReturnsToTheYearOffer() {
			var texts = new MegaPackEverywhereTrialFormsTextProvider();
			var offers = Make.Offers(Year, Month);
			var vm = Make.OfferVm(offers, texts);
			// Before any selection, the first offer in the list is selected. The red description
			// part is the provider text with one trailing space appended.
			Assert.Same(offers[0], vm.SelectedOffer);
			Assert.Equal(texts.DescriptionTextForUnlimitedOfferRedPart + " ", vm.DescriptionLabelTextRedPart);

			vm.SelectedOfferType = Month;
			Assert.Same(offers[1], vm.SelectedOffer);
			Assert.Equal(texts.DescriptionTextForMonthSubscriptionOffer, vm.DescriptionLabelText);
			// For the month offer the red part and the left caption become empty, and the month
			// description moves into the right caption.
			Assert.Equal(string.Empty, vm.DescriptionLabelTextRedPart);
			Assert.Equal(string.Empty, vm.BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart);
			Assert.Equal(texts.DescriptionTextForMonthSubscriptionOffer, vm.CyberMondaySaleForLifetimeLicenseOfferCaptionRightPart);

			// Toggling visibility off and on is what brings the selection back to the year offer
			// here.
			vm.IsVisible = false;
			vm.IsVisible = true;
			Assert.Same(offers[0], vm.SelectedOffer);
			Assert.Equal(texts.DescriptionTextForUnlimitedOffer, vm.DescriptionLabelText);
			Assert.Equal(texts.BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart, vm.BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart);
		}

		[Fact]
		public void SeasonalOffers_ShowThePricedPartsOfTheFormsTexts() {
			// The switch is static and is set before the provider and view model are built, so
			// both see it.
			Dravoto20XXOffers.Is2026OffersEnabled = true;
			// The view model texts are compared to the provider's own properties, so the test does
			// not depend on how 19.99 and "$" are formatted.
			var texts = new Dravoto2025FormsTextProvider(19.99m, "$");
			var vm = Make.OfferVm(Make.Offers(Year, Month), texts);
			Assert.Equal(texts.OfferMegaPackDravoto2025Part3, vm.OfferLabelTextPart3);
			Assert.Equal(texts.ExtraFeaturesList, vm.Dravoto2025Features);
		}

		[Theory]
		[InlineData(PackType.DefaultLicense, PaymentButtonCountsVariants.TwoButtons)]
		[InlineData(PackType.MegaPack, PaymentButtonCountsVariants.OneButton)]
		public void ButtonCount_FollowsThePackOfTheFirstOffer(PackType pack, PaymentButtonCountsVariants expected) {
			// One offer is enough because only the pack of the first offer decides the count:
			// DefaultLicense gives two buttons and MegaPack gives one.
			var offers = new IOffer[] { new Offer(1m, Products.MegaPackEverywhere, pack, Year, Currency.Usd) };
			Assert.Equal(expected, Make.OfferVm(offers).PaymentButtonCountsVariant);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void Payment_SendsTheSelectedOffer_BusyUntilHidden_NeverBusyWhenStayingOpen(bool stayOpen) {
			if (stayOpen) {
				// Only the true case puts the run in the Enabled group of the stay-open split
				// test.
				SplitTests.Add<StayOpenThreePriceOfferV2SplitTest>(StayOpenThreePriceOfferV2SplitTest.Groups.Enabled);
			}
			var vm = Make.OfferVm(Make.Offers(Year, Month));
			vm.SelectedOfferType = Month;
			var paid = new List<string>();
			// The PayPal handler records IsBusy at the moment it runs. The expected entry
			// therefore ends in True when the window does not stay open and False when it does.
			vm.OnPayPalButtonClicked += o => paid.Add("PayPal:" + o.Type + ":" + vm.IsBusy);
			vm.OnPayWithCardButtonClicked += o => paid.Add("Card:" + o.Type);

			vm.PayPalCommand.Execute(null);
			// Both commands send the Month offer, so they read the current selection and not the
			// first offer.
			vm.PayWithCardCommand.Execute(null);
			Assert.Equal(new[] { "PayPal:UnlimitedOneMonth:" + !stayOpen, "Card:UnlimitedOneMonth" }, paid);
			// Hiding must leave IsBusy false in both cases.
			vm.IsVisible = false;
			Assert.False(vm.IsBusy);
		}
	}
}
