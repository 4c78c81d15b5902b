/*
 * Drives the MegaPack selling wizard through MegaPackWizardRig, which holds the fakes for
 * navigation, key checks, payments, purchase notifications, auto-activation, settings, a condition
 * and analytics. The tests cover card payment then key entry, closing the offer through survey and
 * discount, waiting for a key after a purchase notification, a split test that opens a web price
 * page, and the 2026 offers flag. Two tests change static state and reset it in finally so it does
 * not leak into other tests.
 */
using System;
using System.Linq;
using System.Threading;
using Analytics.Events.FVC;
using Monetization.Packs.Mega;
using Monetization.Payments;
using Monetization.ViewModels;
using SplitTesting;
using SplitTesting.Tests;
using Xunit;

namespace Monetization.Tests {
	public class MegaPackWizardTests {
		[Fact]
		public void CardPurchaseThenTypedKey_ActivatesPackShowsSuccessAndCompletes() {
			var rig = new MegaPackWizardRig();
			rig.Checker.Valid("KEY-1");
			var wizard = rig.Create();
			var completed = 0;
			wizard.Completed += () => completed++;

			wizard.Start();
			var container = rig.Navigator.Container;
			Assert.True(container.OfferViewModel.IsVisible);

			// Choosing UnlimitedOneMonth makes the card payment use the second fixed offer.
			container.OfferViewModel.SelectedOfferType = OfferType.UnlimitedOneMonth;
			container.OfferViewModel.PayWithCardCommand.Execute(null);
			var paid = Assert.Single(rig.Card.Paid);
			Assert.Same(FixedPackOffers.All[1], paid.Offer);
			Assert.Empty(rig.PayPal.Paid);
			var enterKey = container.EnterKeyViewModel;
			Assert.True(enterKey.IsVisible);

			// A refused key is passed to the pack by no command.
			enterKey.Key = "BAD-KEY";
			((EnterKeyViewModel)enterKey).AcceptCommand.Execute(null);
			enterKey.EnterKeyCommand.Execute(null);
			Assert.Empty(rig.Pack.Activated);

			enterKey.Key = "KEY-1";
			// Setting Key checks it each time, and Asked records both keys in order.
			Assert.Equal(new[] { "BAD-KEY", "KEY-1" }, rig.Checker.Asked);
			Assert.True(enterKey.KeyValidationResult.CanAcceptKey);
			Assert.Equal("Thanks", enterKey.Text);

			((EnterKeyViewModel)enterKey).AcceptCommand.Execute(null);
			// Accepting the checked key activates the pack once, shows one dialog, completes,
			// closes the container and logs one InsertKeyWindowWithKey event.
			Assert.Equal(new[] { "KEY-1" }, rig.Pack.Activated);
			Assert.Equal(1, rig.Dialog.Shown);
			Assert.Equal(1, completed);
			Assert.Contains(container, rig.Navigator.Closed);
			Assert.Equal(1, rig.Analytics.Count<InsertKeyWindowWithKeyEvent>());

			// A purchase notification on the success state is refused: the wizard stays (its polling is ended below).
			rig.Notifier.Raise(null);
			Assert.Equal(MegaPackEverywhereSellingState.SuccessDialog, wizard.State);
			Assert.Equal(0, rig.Analytics.Count<KeyActivationLoadingWindowShowEvent>());
			rig.AutoActivation.StopTryingToReceiveKey();
		}

		[Fact]
		public void ClosingOffer_ShowsSurveyOnceThenDiscountThenCompletes() {
			var rig = new MegaPackWizardRig();
			var wizard = rig.Create();
			var completed = 0;
			wizard.Completed += () => completed++;
			wizard.Start();
			var container = rig.Navigator.Container;

			// The first close shows the survey and marks it shown in settings. The second close
			// shows the discount offer, and the third completes, with one survey event in total.
			container.CloseCommand.Execute(null);
			Assert.True(container.SurveyAfterOfferViewModel.IsVisible);
			Assert.True(rig.Settings.IsSurveyAlreadyShown);

			container.CloseCommand.Execute(null);
			Assert.True(container.DiscountOfferViewModel.IsVisible);
			Assert.Equal(0, completed);

			container.CloseCommand.Execute(null);
			Assert.Equal(1, completed);
			Assert.Equal(1, rig.Analytics.Count<ShowSurveyAfterOfferEvent>());
		}

		[Fact]
		public void ShownSurveyIsSkipped_AndFalseConditionSkipsDiscountOffer() {
			var rig = new MegaPackWizardRig();
			// With the survey already shown, the first close goes straight to the discount offer.
			rig.Settings.IsSurveyAlreadyShown = true;
			var second = rig.Create();
			second.Start();
			rig.Navigator.Container.CloseCommand.Execute(null);
			Assert.True(rig.Navigator.Container.DiscountOfferViewModel.IsVisible);
			Assert.Equal(MegaPackEverywhereSellingState.DiscountOffer, second.State);

			// The same rig builds the next wizard. With the condition false, closing completes at
			// once with the discount hidden. The survey count of zero covers both wizards.
			rig.Condition.Value = false;
			var third = rig.Create();
			var completed = 0;
			third.Completed += () => completed++;
			third.Start();
			rig.Navigator.Container.CloseCommand.Execute(null);
			Assert.False(rig.Navigator.Container.DiscountOfferViewModel.IsVisible);
			Assert.Equal(1, completed);
			Assert.Equal(0, rig.Analytics.Count<ShowSurveyAfterOfferEvent>());
		}

		[Fact]
		public void PurchaseNotification_WaitsForTheKey_NothingReceivedReturnsToKeyEntry() {
			var rig = new MegaPackWizardRig();
			var wizard = rig.Create();
			wizard.Start();
			var container = rig.Navigator.Container;
			container.OfferViewModel.PayWithCardCommand.Execute(null);

			// After payment, a notification shows the waiting view and hides the close button.
			rig.Notifier.Raise(null);
			Assert.True(container.WaitingKeyViewModel.IsVisible);
			Assert.False(container.IsCloseButtonVisible);

			using (var failed = new ManualResetEventSlim()) {
				// Runs after the wizard's own handler, which was subscribed first.
				rig.AutoActivation.KeyReceiveFailed += failed.Set;
				// The fake server gives no key, so the wait fails within the 30 s bound and the
				// wizard returns to EnterKey.
				Assert.True(failed.Wait(TimeSpan.FromSeconds(30)));
			}
			Assert.Equal(MegaPackEverywhereSellingState.EnterKey, wizard.State);
			Assert.True(container.EnterKeyViewModel.IsVisible);
			Assert.Empty(rig.Pack.Activated);
			// The key request carries the card payment's session id as paramId.
			Assert.EndsWith("paramId=" + rig.Card.Paid[0].PaymentSessionId, rig.Server.Requests[0].Query);
		}

		[Fact]
		public void WebOfferTest_MainMenuOpensThePricePage_DiscountButtonDoesNot() {
			// SplitTests.Clear in finally undoes this group for other tests.
			SplitTests.Add<WebOfferSplitTest>(WebOfferSplitTest.Groups.Enabled);
			try {
				var opener = new RecordingUrlOpener();
				var rig = new MegaPackWizardRig(Make.WebOffer(opener, Make.Settings()));

				// The default source opens the price page and shows no in-app view. The discount
				// button source shows the offer and opens nothing more.
				rig.Create().Start();
				Assert.Equal("/prices/megapack", Assert.Single(opener.Opened).AbsolutePath);
				Assert.Empty(rig.Navigator.Shown);

				rig.Create(MegaPackPurchaseFormSource.FullBlockMainMenuDiscountButton).Start();
				Assert.Single(opener.Opened);
				Assert.True(rig.Navigator.Container.OfferViewModel.IsVisible);
			} finally {
				SplitTests.Clear();
			}
		}

		[Fact]
		public void DiscountButtonWith2026Offers_StartsAtCardPaymentOfDiscountOffer() {
			// This static flag is reset in finally.
			Dravoto20XXOffers.Is2026OffersEnabled = true;
			try {
				var rig = new MegaPackWizardRig();
				var wizard = rig.Create(MegaPackPurchaseFormSource.FullBlockMainMenuDiscountButton);
				// Start alone charges the card for the discount product at 19.99 with this source,
				// then key entry is visible.
				wizard.Start();

				var paid = Assert.Single(rig.Card.Paid);
				Assert.Equal(Products.MegaPackEverywhereSaleDravoto2025, paid.Offer.Product);
				Assert.Equal(19.99m, paid.Offer.TotalPrice);
				Assert.Equal(MegaPackPurchaseFormSource.FullBlockMainMenuDiscountButton, paid.Source);
				Assert.True(rig.Navigator.Container.EnterKeyViewModel.IsVisible);
			} finally {
				Dravoto20XXOffers.Is2026OffersEnabled = false;
			}
		}
	}
}
