/*
 * Connects the sale UI to a state machine in a loop. UI callbacks arrive through the explicit
 * interface methods and become state machine triggers. The machine then raises events, and the
 * handlers subscribed in the constructor show views, start payments, activate keys or send
 * analytics, sometimes firing the next trigger themselves. Start enters at the barrier and
 * StartWithoutBarrier goes straight to the offer. The barrier view model is the only state kept
 * between handler calls.
 */
using System;
using Analytics;
using Analytics.Events.FAC;
using Common.DravotoDialogs;
using Common.Models;
using Common.Tools.License;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.ResultHandlers;
using Monetization.Services;
using Monetization.Services.KeyAutoActivation;
using Monetization.Services.TextProviders;
using Monetization.ViewModels;

namespace Monetization.Wizards {
	public class InfinitePackSellingWizard : IInfinitePackSellingWizard,
		IOfferResultHandler, ICloseHandler, IEnterKeyResultHandler, IBarrierHandler, ISurveyHandler {
		private readonly IPack _infinitePack;
		private readonly ILicenseChecker _licenseChecker;
		private readonly IInfinitePackStateMachine _stateMachine;
		private readonly IPackSaleUiService _packSaleUiService;
		private readonly IKeyActivationStatisticsSender _keyActivationStatisticsSender;
		/// <summary>
		/// Both payment fields share one interface, so the constructor argument order alone decides
		/// which is PayPal and which is FastSpring.
		/// </summary>
		private readonly IPaymentSystem _payPalPaymentSystem;
		private readonly IPaymentSystem _fastSpringPaymentSystem;
		private readonly IAnalytics _analytics;

		public event Action Completed;

		/// <summary>
		/// Stays null until ShowBarrier runs; HandleAccept later hands this same instance back to
		/// CloseBarrier.
		/// </summary>
		private AudioDurationConstraintPopupViewModel _barrierViewModel;
		/// <summary>
		/// Fixed for the wizard's lifetime, so every offer-form analytics event from one wizard
		/// carries the same id, while each payment gets a fresh Guid.
		/// </summary>
		private readonly Guid _wizardSessionId = Guid.NewGuid();

		public InfinitePackSellingWizard(IPack infinitePack,
			ILicenseChecker licenseChecker,
			IInfinitePackStateMachine stateMachine,
			IPackSaleUiService packSaleUiService,
			IKeyActivationStatisticsSender keyActivationStatisticsSender,
			IPaymentSystem payPalPaymentSystem,
			IPaymentSystem fastSpringPaymentSystem,
			IAnalytics analytics) {
			_infinitePack = infinitePack;
			_licenseChecker = licenseChecker;
			_stateMachine = stateMachine;
			_packSaleUiService = packSaleUiService;
			_keyActivationStatisticsSender = keyActivationStatisticsSender;
			_payPalPaymentSystem = payPalPaymentSystem;
			_fastSpringPaymentSystem = fastSpringPaymentSystem;
			_analytics = analytics;

			// The wizard itself is passed as all three handler arguments, so UI callbacks come
			// back into the interface methods below.
			_packSaleUiService.InitializeViewModels(this, this, this);

			// The handlers are attached here, before any public start method can be called, so the
			// machine's events reach this wizard from the first trigger on.
			_stateMachine.BarrierShow += ShowBarrier;
			_stateMachine.OfferShow += ShowOffer;
			_stateMachine.EnterKeyShow += KeyEnter;
			_stateMachine.UrlPayPalOpening += UrlPayPalOpening;
			_stateMachine.UrlFastspringOpening += UrlFastspringOpening;
			_stateMachine.EnterKeyTyping += KeyEnterTyping;
			_stateMachine.EnterKeyAccept += KeyEnterAccept;
			_stateMachine.SuccessDialog += ShowSuccessDialog;
			_stateMachine.EnterKeyInstalled += EnterKeyInstalled;
			// Relays the machine's completion to this wizard's own Completed subscribers; the null
			// check keeps it from throwing when nobody has subscribed.
			_stateMachine.Completed += () => Completed?.Invoke();
		}

		private void EnterKeyInstalled(object sender, KeyChangedEventArgs e) {
			_packSaleUiService.ShowEnterKeyInstalled(e.Key);
		}

		private void ShowSuccessDialog(object sender, EventArgs e) {
			_packSaleUiService.ShowSuccessDialog();
		}

		/// <summary>
		/// Order matters: the pack is activated with the key from the license built here,
		/// statistics go out only if a sender was injected, the success dialog trigger fires, and
		/// only then is the enter-key view closed.
		/// </summary>
		private void KeyEnterAccept(object sender, KeyChangedEventArgs e) {
			License license = new License(_licenseChecker, e.Key);
			_infinitePack.Activate(license.Key);
			_keyActivationStatisticsSender?.SendKeyActivation(e.Key);
			_stateMachine.Fire(InfinitePackStateMachineTrigger.SuccessDialogShow);
			_packSaleUiService.CloseEnterKey();
		}

		private void KeyEnterTyping(object sender, KeyChangedEventArgs e) {
			// Runs on every key change, so the UI shows validation results while the user is still
			// typing.
			_packSaleUiService.ApplyKeyValidationResult(_licenseChecker.CheckKey(e.Key, true));
		}

		private void ShowBarrier(object sender, EventArgs eventArgs) {
			_barrierViewModel = new AudioDurationConstraintPopupViewModel(new AudioDurationConstraintTextProvider());
			_packSaleUiService.ShowBarrier(_barrierViewModel, this);
		}

		private void UrlFastspringOpening(object sender, OfferAcceptedEventArgs offerAcceptedEventArgs) {
			// For one offer, the card path makes a new payment id per click, pays, logs an
			// Everywhere offer as the unlimited event and any other type as the one-year event,
			// then fires UrlOpened.
			PaymentInfo paymentInfo = new PaymentInfo(Guid.NewGuid(), offerAcceptedEventArgs.Offer);
			_fastSpringPaymentSystem.Pay(paymentInfo);

			if (offerAcceptedEventArgs.Offer.Type == OfferType.Everywhere) {
				_analytics?.HandleEvent(new InfinitePackFastSpringUnlimitedClickEvent());
			} else {
				_analytics?.HandleEvent(new InfinitePackFastSpringOneYearClickEvent());
			}
			_stateMachine.Fire(InfinitePackStateMachineTrigger.UrlOpened);
		}

		private void UrlPayPalOpening(object sender, OfferAcceptedEventArgs offerAcceptedEventArgs) {
			// PayPal mirror of the card path: new payment id, pay, log by offer type, then
			// UrlOpened.
			PaymentInfo paymentInfo = new PaymentInfo(Guid.NewGuid(), offerAcceptedEventArgs.Offer);
			_payPalPaymentSystem.Pay(paymentInfo);

			if (offerAcceptedEventArgs.Offer.Type == OfferType.Everywhere) {
				_analytics?.HandleEvent(new InfinitePackPayPalUnlimitedClickEvent());
			} else {
				_analytics?.HandleEvent(new InfinitePackPayPalOneYearClickEvent());
			}
			_stateMachine.Fire(InfinitePackStateMachineTrigger.UrlOpened);
		}

		private void KeyEnter(object sender, EventArgs e) {
			_packSaleUiService.ShowEnterKey();
		}

		private void ShowOffer(object sender, EventArgs e) {
			_analytics.HandleEvent(new InfinitePackPurchaseFormShowEvent(_wizardSessionId));
			_packSaleUiService.ShowOffer();
		}

		/// <summary>
		/// Skips the barrier by firing the same trigger that accepting the barrier fires.
		/// </summary>
		public void StartWithoutBarrier() {
			_stateMachine.Fire(InfinitePackStateMachineTrigger.OfferShow);
		}

		public void Start() {
			_stateMachine.Fire(InfinitePackStateMachineTrigger.BarrierShow);
		}

		public void ShowEnterKeyInstalled() {
			// The payload is the key of the license the pack currently holds.
			_stateMachine.Fire(InfinitePackStateMachineTrigger.EnterKeyInstalledShow, _infinitePack.GetLicense().Key);
		}

		void IOfferResultHandler.HandleAlreadyHaveKey() {
			_stateMachine.Fire(InfinitePackStateMachineTrigger.OfferAlreadyHaveKeyClicked);
		}

		void IOfferResultHandler.HandlePayWithPayPal(IOffer offer) {
			_stateMachine.Fire(InfinitePackStateMachineTrigger.OfferPayPalButtonClicked, offer);
		}

		/// <summary>
		/// The card button maps onto the FastSpring trigger, carrying the chosen offer as payload.
		/// </summary>
		void IOfferResultHandler.HandlePayWithCard(IOffer offer) {
			_stateMachine.Fire(InfinitePackStateMachineTrigger.OfferFastSpringButtonClicked, offer);
		}

		void ICloseHandler.HandleClose() {
			_stateMachine.Fire(InfinitePackStateMachineTrigger.CloseClicked);
		}

		void IBarrierHandler.HandleAccept() {
			// The barrier view is closed before OfferShow is fired, so the barrier and the offer
			// are not open together.
			_packSaleUiService.CloseBarrier(_barrierViewModel);
			_stateMachine.Fire(InfinitePackStateMachineTrigger.OfferShow);
		}

		void IBarrierHandler.HandleShown() {
			_analytics?.HandleEvent(new InfinitePackShowBarrierEvent());
		}

		void IEnterKeyResultHandler.HandleKeyChanged(string key) {
			_stateMachine.Fire(InfinitePackStateMachineTrigger.EnterKeyKeyChanged, key);
		}

		void IEnterKeyResultHandler.HandleEnteredKeyAccept(string key) {
			_stateMachine.Fire(InfinitePackStateMachineTrigger.EnterKeyAccept, key);
		}

		void IEnterKeyResultHandler.HandleGetKeyLink() {
			_stateMachine.Fire(InfinitePackStateMachineTrigger.EnterKeyGetKey);
		}

		void IEnterKeyResultHandler.HandleReactivateKeyLink(string key) {
		}

		void IEnterKeyResultHandler.HandleGetFreeKeyLink(string key) {
			throw new NotSupportedException();
		}

		public void HandleOk() {
			throw new NotSupportedException();
		}
	}
}
