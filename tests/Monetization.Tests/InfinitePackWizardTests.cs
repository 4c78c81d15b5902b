/*
 * Exercises InfinitePackSellingWizard against recording fakes for navigation, license checks,
 * dialogs, analytics and the two payment systems. Each test runs the wizard's commands and then
 * reads what the fakes recorded. xUnit builds a new class instance for each fact, so every test
 * gets its own wizard and fakes from the constructor. The Completed handler only counts, so tests
 * can assert how many times the wizard finished.
 */
using System.Linq;
using Analytics.Events.FAC;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Services.DesignProviders;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;
using Monetization.ViewModels;
using Monetization.Wizards;
using Xunit;

namespace Monetization.Tests {
	public class InfinitePackWizardTests {
		private readonly MemoryPack _pack = new MemoryPack();
		private readonly RecordingNavigator _navigator = new RecordingNavigator();
		/// <summary>
		/// Valid("INF-KEY") sets up the checker for the key the tests type, and the tests expect
		/// the "Thanks" text after that key is entered.
		/// </summary>
		private readonly RecordingLicenseChecker _checker = new RecordingLicenseChecker().Valid("INF-KEY");
		private readonly CountingDialogShower _dialog = new CountingDialogShower();
		private readonly RecordingAnalytics _analytics = new RecordingAnalytics();
		/// <summary>
		/// Two separate payment fakes let a test assert that only the chosen payment system was
		/// charged.
		/// </summary>
		private readonly RecordingPaymentSystem _payPal = new RecordingPaymentSystem(), _card = new RecordingPaymentSystem();
		private readonly InfinitePackSellingWizard _wizard;
		private int _completed;

		public InfinitePackWizardTests() {
			var viewModels = new PackViewModelsFactory(new KeyValidationTextProvider("Thanks"), new InfinitePackFormsTextProvider(),
				new MegaPackEverywhereOfferDesignProvider(), DiscountOfferViewModelFactory.GetStub(), FixedPackOffers.All, _analytics,
				new OfferFeatureProvider(new NoSurveyDetector()), new CheckoutTunnelMap(), false);
			// The state machine runs on a SynchronousExecutor, and the tests assert straight after
			// each command without waiting.
			_wizard = new InfinitePackSellingWizard(_pack, _checker, new InfinitePackStateMachine(new SynchronousExecutor()),
				new PackSaleUiService(viewModels, _navigator, _dialog), null, _payPal, _card, _analytics);
			_wizard.Completed += () => _completed++;
		}

		[Fact]
		public void BarrierThenPayPalThenTypedKey_ActivatesPackAndCompletes() {
			_wizard.Start();
			// Start shows exactly one view, the barrier popup, and records one barrier analytics
			// event.
			var barrier = Assert.IsType<AudioDurationConstraintPopupViewModel>(Assert.Single(_navigator.Shown));
			Assert.Equal(1, _analytics.Count<InfinitePackShowBarrierEvent>());

			// Taking the pack closes only the barrier and leaves the container on screen with the
			// offer visible.
			barrier.GetPackCommand.Execute(null);
			Assert.Equal(new object[] { barrier }, _navigator.Closed);
			var container = _navigator.Container;
			Assert.True(container.OfferViewModel.IsVisible);

			// PayPal pays the first fixed offer and leaves the card fake untouched. Key entry then
			// becomes visible.
			container.OfferViewModel.PayPalCommand.Execute(null);
			var paid = Assert.Single(_payPal.Paid);
			Assert.Same(FixedPackOffers.All[0], paid.Offer);
			Assert.Empty(_card.Paid);
			var enterKey = container.EnterKeyViewModel;
			Assert.True(enterKey.IsVisible);

			// Setting Key alone checks the key (Asked) and updates Text. The command then
			// activates the pack, shows one dialog, completes once and closes the container last.
			enterKey.Key = "INF-KEY";
			Assert.Equal(new[] { "INF-KEY" }, _checker.Asked);
			Assert.Equal("Thanks", enterKey.Text);
			enterKey.EnterKeyCommand.Execute(null);

			Assert.Equal(new[] { "INF-KEY" }, _pack.Activated);
			Assert.Equal(1, _dialog.Shown);
			Assert.Equal(1, _completed);
			Assert.Equal(container, _navigator.Closed.Last());
		}

		[Fact]
		public void StartWithoutBarrier_OpensOfferDirectly() {
			// Without the barrier, the only view shown is the container with its offer, and no
			// barrier event is logged.
			_wizard.StartWithoutBarrier();

			var container = Assert.IsAssignableFrom<IPackStateViewModel>(Assert.Single(_navigator.Shown));
			Assert.True(container.OfferViewModel.IsVisible);
			Assert.Equal(0, _analytics.Count<InfinitePackShowBarrierEvent>());
		}

		[Fact]
		public void ShowEnterKeyInstalled_ShowsThePacksKey() {
			// With a key already installed, key entry opens filled with that key in a disabled
			// field. Accepting only closes the container: nothing is activated and no dialog is
			// shown.
			_pack.InstalledKey = "OLD-KEY";
			_wizard.ShowEnterKeyInstalled();

			var enterKey = _navigator.Container.EnterKeyViewModel;
			Assert.True(enterKey.IsVisible);
			Assert.Equal("OLD-KEY", enterKey.Key);
			Assert.True(enterKey.IsEnterKeyFieldDisabled);
			Assert.Equal("Thanks", enterKey.Text);

			((EnterKeyViewModel)enterKey).AcceptCommand.Execute(null);
			Assert.Equal(new object[] { _navigator.Container }, _navigator.Closed);
			Assert.Empty(_pack.Activated);
			Assert.Equal(0, _dialog.Shown);
		}
	}
}
