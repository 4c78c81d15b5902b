/*
 * Walks the super-sale pack UI through one window. Showing the offer opens the container once, and
 * key entry replaces the offer panel. A validation result sets the thank-you text and the
 * checkmark. Installing a key swaps in a new, locked key view model without opening the window
 * again. The recording handler collects every command in order.
 */
using System.Globalization;
using Monetization.Model.FVC;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Services.SuperSale;
using Monetization.Services.TextProviders.PackForms;
using Monetization.Services.TextProviders.PackInstalled;
using Xunit;

namespace Monetization.Tests {
	public class SuperSalePackUiServiceTests {
		[Fact]
		public void OfferThenKeyEntryThenValidationThenInstalledKey() {
			var offer = new Offer(29.99m, Products.MegaPackEverywhere, PackType.MegaPack, OfferType.OneTimeLifetime, Currency.Usd);
			var factory = new SuperSalePackViewModelsFactory(Make.SalePackKeyTexts(), new PremiumPackFormsTextProvider(), offer,
				new OfferCurrencyProvider("DE"), new SuperSalePacksSetModel(), CultureInfo.InvariantCulture, false);
			var navigator = new RecordingNavigator();
			var handler = new RecordingHandlers();
			var service = new FvdSuperSalePackUiService(factory, navigator,
				new NotifyDialogShowerFactory().CreateNotifyDialogShower(new SuperSalePackInstalledTextProvider()));
			service.InitializeViewModels(handler, handler);
			var window = service.ContainerViewModel;

			service.ShowOffer();
			// The navigator must have shown exactly the container, once.
			Assert.Same(window, Assert.Single(navigator.Shown));
			Assert.True(window.OfferViewModel.IsVisible);
			window.OfferViewModel.PayWithCardCommand.Execute(null);
			window.OfferViewModel.AlreadyHaveKeyCommand.Execute(null);

			service.ShowEnterKey();
			var enterKey = window.EnterKeyViewModel;
			Assert.True(enterKey.IsVisible);
			Assert.False(window.OfferViewModel.IsVisible);
			enterKey.Key = "AB CD";
			// The key is typed with a space, and the handler later receives "ABCD" without it for
			// both the key change and the accept.
			service.ApplyKeyValidationResult(Make.Result("v", "ABCD"));
			Assert.Equal("thanks for Sale Pack", enterKey.Text);
			Assert.True(enterKey.IsCheckmarkVisible);
			enterKey.EnterKeyCommand.Execute(null);
			Assert.Equal(new[] { "Card:OneTimeLifetime", "AlreadyHaveKey", "KeyChanged:ABCD", "Accept:ABCD" }, handler.Calls);

			service.ShowEnterKeyInstalled("INST-KEY");
			var installed = window.EnterKeyViewModel;
			// The installed key gets a fresh view model, not the one used for typing.
			Assert.NotSame(enterKey, installed);
			Assert.Equal("INST-KEY", installed.Key);
			Assert.True(installed.IsVisible && installed.IsEnterKeyFieldDisabled && installed.IsCheckmarkVisible);
			Assert.Equal("thanks for Sale Pack", installed.Text);
			// The installed view still uses the open window, so nothing new is shown.
			Assert.Single(navigator.Shown);
		}
	}
}
