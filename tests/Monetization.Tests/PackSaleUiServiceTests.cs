/*
 * Tests drive the pack-sale UI service with a recording navigator and recording handlers.
 * InitializeViewModels must run exactly once, before any Show call. The container is opened
 * through the navigator only when it is not already open, and it shows one panel at a time.
 * Commands on the panels reach the handlers given at initialization, including the mega wizard for
 * payment from the price label. Without a discount, the discount step leaves every panel and the
 * animal hidden.
 */
using System;
using System.Linq;
using Monetization.Services;
using Monetization.ViewModels;
using Xunit;

namespace Monetization.Tests {
	public class PackSaleUiServiceTests {
		/// <summary>
		/// xUnit creates a new class instance per test, so Shown, Closed and Calls start empty in
		/// each test.
		/// </summary>
		private readonly RecordingNavigator _navigator = new RecordingNavigator();
		private readonly RecordingHandlers _handlers = new RecordingHandlers();

		private PackSaleUiService Started(bool withDiscount = true) {
			var ui = Make.Ui(_navigator, withDiscount);
			// One recorder fills all three handler roles, so every call lands in a single Calls
			// list in order.
			ui.InitializeViewModels(_handlers, _handlers, _handlers);
			return ui;
		}

		[Fact]
		public void SwitchTo_ShowsExactlyTheGivenPanel() {
			var container = Started().ContainerViewModel;
			IViewModelWithVisibility[] panels = { container.OfferViewModel, container.DiscountOfferViewModel, container.EnterKeyViewModel, container.WaitingKeyViewModel, container.SurveyAfterOfferViewModel };
			foreach (var panel in panels) {
				container.SwitchTo(panel);
				// After each switch, the visibility pattern must be true only at the panel just
				// passed.
				Assert.Equal(panels.Select(p => p == panel), panels.Select(p => p.IsVisible));
			}
			// A panel that is not one of the container's own is rejected.
			Assert.Throws<ArgumentException>(() => container.SwitchTo(new WaitingKeyViewModel(null)));
		}

		[Fact]
		public void InitializeTwice_Throws() {
			var ui = Started();
			Assert.Throws<InvalidOperationException>(() => ui.InitializeViewModels(_handlers, _handlers, _handlers));
		}

		[Fact]
		public void Show_BeforeInitialize_Throws() {
			var ui = Make.Ui(_navigator);
			// The navigator must stay untouched when the call throws.
			Assert.Throws<InvalidOperationException>(ui.ShowOffer);
			Assert.Empty(_navigator.Shown);
		}

		[Fact]
		public void Container_IsOpenedOnce_AndAgainAfterItCloses() {
			var ui = Started();
			ui.ShowOffer();
			ui.ShowEnterKey();
			// ShowEnterKey while the container is already open does not open it a second time.
			Assert.Equal(new object[] { ui.ContainerViewModel }, _navigator.Shown);
			ui.CloseEnterKey();
			Assert.Equal(new object[] { ui.ContainerViewModel }, _navigator.Closed);
			ui.ShowEnterKey();
			Assert.Equal(2, _navigator.Shown.Count);
			// CloseCommand reports "Close" to the handler. The service also treats the container
			// as closed, since the next ShowOffer opens it a third time.
			ui.ContainerViewModel.CloseCommand.Execute(null);
			Assert.Equal(new[] { "Close" }, _handlers.Calls);
			ui.ShowOffer();
			Assert.Equal(3, _navigator.Shown.Count);
		}

		[Fact]
		public void SurveyOk_ReachesTheSurveyHandler() {
			var ui = Started();
			ui.ShowSurveyAfterOffer();
			var survey = (SurveyAfterOfferViewModel)ui.ContainerViewModel.SurveyAfterOfferViewModel;
			Assert.True(survey.IsVisible);
			survey.OkCommand.Execute(null);
			Assert.Equal(new[] { "SurveyOk" }, _handlers.Calls);
		}

		[Fact]
		public void PriceLabelPayment_ReachesTheMegaWizard() {
			var wizard = new RecordingMegaWizard();
			var ui = Make.Ui(_navigator);
			ui.InitializeViewModels(wizard, wizard, wizard);
			ui.ShowOffer();
			var offer = (OfferViewModel)ui.ContainerViewModel.OfferViewModel;
			// The two card commands reach different wizard methods, both with the default year
			// offer.
			offer.PayWithCardFromPriceCommand.Execute(null);
			offer.PayWithCardCommand.Execute(null);
			Assert.Equal(new[] { "PayFromPrice:UnlimitedOneYear", "Card:UnlimitedOneYear" }, wizard.Calls);
		}

		[Fact]
		public void WithoutDiscount_TheDiscountStepShowsNoPanel() {
			var ui = Started(withDiscount: false);
			ui.ShowOffer();
			// With no discount, this step also hides the offer panel that ShowOffer made visible.
			ui.ShowDiscountOffer();
			Assert.False(ui.ContainerViewModel.DiscountOfferViewModel.IsVisible);
			Assert.False(ui.ContainerViewModel.OfferViewModel.IsVisible);
			Assert.False(ui.ContainerViewModel.IsAnimalVisible);
		}
	}
}
