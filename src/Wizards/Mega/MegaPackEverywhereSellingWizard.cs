/*
 * Runs the Mega Pack selling flow. A state machine decides which step comes next, and this class
 * answers each step by showing UI, sending analytics or starting a payment. User actions arrive
 * through the handler interfaces and become state machine triggers. The state events those
 * triggers raise then call back into the private handlers wired in the constructor. Start fires
 * the first trigger. Each checkout stores a PaymentInfo in a field, so a later purchase
 * notification can fall back to its session id when it starts polling for a key.
 */
using System;
using System.Timers;
using Analytics;
using Analytics.Events.FVC;
using Common;
using Common.Experiments.Tools;
using Common.Features;
using Common.Interfaces;
using Common.Models;
using Common.Tools;
using Common.Tools.License;
using Monetization.Packs;
using Monetization.Packs.Mega;
using Monetization.Payments;
using Monetization.ResultHandlers;
using Monetization.Services;
using Monetization.Services.AnalyticsSenders;
using Monetization.Services.KeyAutoActivation;
using Monetization.Services.ReactivateKey;
using Monetization.Services.WebOffer;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Wizards.Mega
{
    public partial class MegaPackEverywhereSellingWizard : IMegaPackSellingWizard, IOfferResultHandler, ICloseHandler, IEnterKeyResultHandler, IPackSellingWizardSpy, ISurveyHandler
    {
        /// <summary>
        /// Raised only by the lambda the constructor attaches to the state machine's Completed
        /// event, so the wizard finishes exactly when the state machine does.
        /// </summary>
        public event Action Completed;

        /// <summary>
        /// Read by Start together with EntryPointOffer. Checkout and DiscountCheckout take effect
        /// only when EntryPointOffer is set; otherwise the flow begins at the regular offer.
        /// </summary>
        public enum StartFrom
        {
            Offer,
            Checkout,
            DiscountCheckout
        }

        /// <summary>
        /// One id per wizard instance, passed to the per-offer-type click events and to
        /// GiraffeGoldPackShowFormEvent so they can be grouped as one session.
        /// </summary>
        private readonly Guid _wizardSessionId = Guid.NewGuid();

        private readonly IPack _megaPack;
        private readonly ILicenseChecker _licenseChecker;
        private readonly IMegaPackEverywhereStateMachine _stateMachine;
        private readonly IPackSaleUiService _packSaleUiService;
        private readonly IWebOfferService _webOfferService;
        private readonly IKeyActivationStatisticsSender _keyActivationStatisticsSender;
        private readonly IAnalytics _analytics;
        private readonly IPaymentSystem _payPalPaymentSystem;
        private readonly IPaymentSystem _fastSpringPaymentSystem;
        private readonly IPaymentSystem _paddlePaymentSystem;
        private readonly IReactivateKeyService _reactivateKeyService;
        private readonly IBusinessFeature _giraffeDisplayCondition;
        private readonly IOfferAnalyticsSender _offerAnalyticsSender;
        private readonly IExtendablePaymentParametersBuilder _paymentParametersBuilder;
        /// <summary>
        /// Analytics text form of _source, computed once in the constructor and reused by every
        /// event and by the fvc_mega_pack_from payment parameter.
        /// </summary>
        private readonly string _purchaseFormSource;
        private readonly IDiscountOfferAnalyticsSender _discountOfferAnalyticsSender;
        private readonly IAutoActivationService _autoActivationService;
        private readonly ApplicationSettings _applicationSettings;
        private readonly IPaymentSessionIdProvider _paymentSessionIdProvider;
        private readonly MegaPackPurchaseFormSource _source;
        private readonly IOfferwallTunnelMap _offerwallTunnelMap;

        /// <summary>
        /// Set by each checkout handler. PurchaseServerNotificatorOnPurchaseCompleted reads its
        /// session id when the notification carries no usable id text.
        /// </summary>
        private PaymentInfo _paymentInfo;

        /// <summary>
        /// Written by KeyEnterTyping and read later by EnterKeyTypingClose, so it holds the result
        /// of the most recent key check.
        /// </summary>
        private KeyValidationResult _keyValidationResult;
        /// <summary>
        /// False after ShowOffer or WebOfferShow, and true only after ShowDiscountOffer actually
        /// shows the discount. It picks the item name "Giraffe Mega Pack" versus "Mega Pack" in the
        /// click events.
        /// </summary>
        private bool _isDiscountOffer;
        public IPackSaleUiServiceSpy PackSaleUiService => _packSaleUiService;
        /// <summary>
        /// Consulted only by Start, and only when EntryPoint is not Offer; it becomes the argument
        /// of the checkout start trigger.
        /// </summary>
        public Monetization.Payments.IOffer EntryPointOffer { get; set; }
        public StartFrom EntryPoint { get; set; }

        /// <summary>
        /// Stores dependencies and subscribes a handler to each state machine step event, so every
        /// state change is turned into UI and analytics work here.
        /// </summary>
        public MegaPackEverywhereSellingWizard(IPack megaPack,
            ILicenseChecker licenseChecker,
            IMegaPackEverywhereStateMachine stateMachine,
            IPackSaleUiService packSaleUiService,
            IWebOfferService webOfferService,
            IKeyActivationStatisticsSender keyActivationStatisticsSender,
            IAnalytics analytics,
            IPaymentSystem payPalPaymentSystem,
            IPaymentSystem fastSpringPaymentSystem,
            IPaymentSystem paddlePaymentSystem,
            IReactivateKeyService reactivateKeyService,
            IBusinessFeature giraffeDisplayCondition,
            IOfferAnalyticsSender offerAnalyticsSender,
            IExtendablePaymentParametersBuilder paymentParametersBuilder,
            MegaPackPurchaseFormSource purchaseFormSource,
            IDiscountOfferAnalyticsSender discountOfferAnalyticsSender,
            IAutoActivationService autoActivationService,
            ApplicationSettings applicationSettings,
            IPaymentSessionIdProvider paymentSessionIdProvider,
            INotifier succeededPurchaseObserver, IOfferwallTunnelMap offerwallTunnelMap)
        {
            _megaPack = megaPack;
            _licenseChecker = licenseChecker;
            _stateMachine = stateMachine;
            _packSaleUiService = packSaleUiService;
            _webOfferService = webOfferService;
            _keyActivationStatisticsSender = keyActivationStatisticsSender;
            _analytics = analytics;
            _payPalPaymentSystem = payPalPaymentSystem;
            _fastSpringPaymentSystem = fastSpringPaymentSystem;
            _paddlePaymentSystem = paddlePaymentSystem;
            _offerwallTunnelMap = offerwallTunnelMap;
            // The wizard passes itself three times so the view models report user actions back
            // through its handler interfaces.
            _packSaleUiService.InitializeViewModels(this, this, this);
            _stateMachine.OfferShow += ShowOffer;
            _stateMachine.WebOfferShow += WebOfferShow;
            _stateMachine.DiscountOfferShow += ShowDiscountOffer;
            _stateMachine.EnterKeyShow += KeyEnter;
            _stateMachine.EnterReceivedKeyShow += EnterReceivedKey;
            _stateMachine.WaitingForKeyShow += WaitingForKey;
            _stateMachine.UrlPayPalOpening += UrlPayPalOpening;
            _stateMachine.UrlFastspringOpening += UrlFastspringOpeningForTrial;            
            _stateMachine.EnterKeyTyping += KeyEnterTyping;
            _stateMachine.EnterKeyAccept += KeyEnterAccept;
            _stateMachine.SuccessDialog += ShowSuccessDialog;
            _stateMachine.EnterKeyInstalled += EnterKeyInstalled;
            _stateMachine.EnterKeyTypingClose += EnterKeyTypingClose;
            _stateMachine.SurveyShow += SurveyShownHandler;
            _stateMachine.SurveyCloseClicked += CloseSurveyClickedHandler;
            // Completed is read when the lambda runs, not at subscription, so subscribers added
            // after construction are still notified.
            _stateMachine.Completed += () => Completed?.Invoke();
            _reactivateKeyService = reactivateKeyService;
            _giraffeDisplayCondition = giraffeDisplayCondition;
            _offerAnalyticsSender = offerAnalyticsSender;
            _paymentParametersBuilder = paymentParametersBuilder;
            _source = purchaseFormSource;
            _purchaseFormSource = purchaseFormSource.ToAnalyticsString();
            _discountOfferAnalyticsSender = discountOfferAnalyticsSender;
            _autoActivationService = autoActivationService;
            _applicationSettings = applicationSettings;
            _paymentSessionIdProvider = paymentSessionIdProvider;

            // The observer is optional; without it, purchase notifications never start automatic
            // key retrieval.
            if (succeededPurchaseObserver != null)
            {
                succeededPurchaseObserver.Notify += PurchaseServerNotificatorOnPurchaseCompleted;
            }
        }

        /// <summary>
        /// Reacts to a completed purchase by polling for the key and moving the flow to the auto
        /// activation screen. Example: the text "" or a non-string argument falls back to
        /// _paymentInfo.PaymentSessionId, while non-empty text is parsed as a Guid.
        /// </summary>
        private void PurchaseServerNotificatorOnPurchaseCompleted(object paymentSessionObject)
        {
            try
            {                
                _autoActivationService.KeyReceived += OnAutoActivationServiceOnKeyReceived;
                _autoActivationService.KeyReceiveFailed += OnAutoActivationServiceOnKeyReceiveFailed;

                // Guid.Parse throws FormatException on text that is not a Guid; the catch below
                // then handles it.
                var paymentSessionId =
                    paymentSessionObject is string paymentSessionIdText && !string.IsNullOrEmpty(paymentSessionIdText) ? Guid.Parse(paymentSessionIdText) : _paymentInfo.PaymentSessionId;

                _autoActivationService.StartTryingToReceiveKey(paymentSessionId);
                // Polling is capped at 20 seconds. Success or failure is reported through the two
                // events subscribed above, which fire KeyRetrievedSuccessfully or
                // KeyRetrievalFailed.
                _autoActivationService.StopTryingToReceiveKeyAfter(TimeSpan.FromSeconds(20));

                _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.KeyAutoActivationShow);
            }
            catch (Exception)
            {                
                // On any exception nothing is shown, and the handlers are detached so a stale
                // subscription cannot fire triggers later.
                _autoActivationService.KeyReceived -= OnAutoActivationServiceOnKeyReceived;
                _autoActivationService.KeyReceiveFailed -= OnAutoActivationServiceOnKeyReceiveFailed;
            }
        }

        /// <summary>
        /// Exposes the state machine's current state.
        /// </summary>
        public MegaPackEverywhereSellingState State => _stateMachine.CurrentState;
        private void EnterKeyInstalled(object sender, KeyChangedEventArgs e)
        {
            _packSaleUiService.ShowEnterKeyInstalled(e.Key);
        }

        private void ShowSuccessDialog(object sender, EventArgs e)
        {
            _packSaleUiService.ShowSuccessDialog();
        }

        /// <summary>
        /// Activates the key and records the activation before moving the flow to the success
        /// dialog, then closes the key window.
        /// </summary>
        private void KeyEnterAccept(object sender, KeyChangedEventArgs e)
        {
            _megaPack.Activate(e.Key);
            _keyActivationStatisticsSender?.SendKeyActivation(e.Key);

            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.SuccessDialogShow);
            _packSaleUiService.CloseEnterKey();                     
        }

        /// <summary>
        /// Validates each typed key and pushes the outcome to analytics, the reactivation service
        /// and the UI, in that order.
        /// </summary>
        private void KeyEnterTyping(object sender, KeyChangedEventArgs e)
        {
            // Cleared first so the field never keeps an earlier key's result if the check does not
            // complete.
            _keyValidationResult = null;

            // The check runs inside a context that disables the key entry UI and assigns the field
            // from within the lambda.
            _packSaleUiService.ExecuteInDisabledKeyEnterContext(() => { _keyValidationResult = _licenseChecker.CheckKey(e.Key, true); });

            // A key flagged ShoulBeRenewal additionally logs InsertKeyWindowWithOldKeyEvent.
            if (_keyValidationResult.ShoulBeRenewal)
            {
                _analytics.HandleEvent(new InsertKeyWindowWithOldKeyEvent(e.Key, _purchaseFormSource));
            }
            _reactivateKeyService.HandleKeyValidationResult(_keyValidationResult);

            _packSaleUiService.ApplyKeyValidationResult(_keyValidationResult);
        }
        /// <summary>
        /// PayPal checkout. Unlike the card path, it always uses a fresh Guid and does not touch
        /// the offer_type parameter.
        /// </summary>
        private void UrlPayPalOpening(OfferAcceptedEventArgs offerAcceptedEventArgs, bool fromDiscount)
        {
            _paymentInfo = new PaymentInfo(Guid.NewGuid(), offerAcceptedEventArgs.Offer, _source) { Tunnel = _offerwallTunnelMap.Tunnel};
            SendAnalyticsOnPaypalButtonClicked(offerAcceptedEventArgs, fromDiscount, _paymentInfo.PaymentSessionId);            
            
            // The PaymentInfo is stored in the field before Pay, so a purchase notification
            // arriving afterwards can use its session id.
            _payPalPaymentSystem.Pay(_paymentInfo);
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.UrlOpened);
        }

        /// <summary>
        /// Card checkout through FastSpring: builds the PaymentInfo, adjusts payment parameters,
        /// sends analytics, then pays and fires UrlOpened.
        /// </summary>
        private void UrlFastspringOpeningForTrial(OfferAcceptedEventArgs offerAcceptedEventArgs, bool fromDiscount)
        {
            // When a session id provider is injected, PaymentInfo takes its id from it; otherwise
            // a new Guid is used.
            _paymentInfo = _paymentSessionIdProvider == null
                ? new PaymentInfo(Guid.NewGuid(), offerAcceptedEventArgs.Offer, _source)
                : new PaymentInfo(_paymentSessionIdProvider, offerAcceptedEventArgs.Offer, _source);

            _paymentInfo.Tunnel = _offerwallTunnelMap.Tunnel;

            // offer_type is managed only for the Disabled group of the web offer split test. For
            // any other group the builder is left as it is.
            if (SplitTestExtensions.AddedAndRolledWith(SplitTests.Get<WebOfferSplitTest>(), WebOfferSplitTest.Groups.Disabled))
            {
                // Checkout started from the discount state removes offer_type; any other state
                // sets it to "desktop".
                if (_stateMachine.CurrentState == MegaPackEverywhereSellingState.OpenFastSpringUrlFromDiscount)
                {
                    _paymentParametersBuilder.RemoveAdditionalParameter("offer_type");
                }
                else
                {
                    _paymentParametersBuilder.SetAdditionalParameter("offer_type", "desktop");
                }
            }

            // Reapplies the source and tunnel parameters just before paying, so the payment
            // carries the current tunnel value.
            SetAdditionalParameterToPaymentAnalyticsData();
            SendAnalyticsOnFastspringButtonClicked(offerAcceptedEventArgs, fromDiscount, _paymentInfo.PaymentSessionId);

            _fastSpringPaymentSystem.Pay(_paymentInfo);
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.UrlOpened);
        }

        /// <summary>
        /// Showing manual key entry ends automatic retrieval as far as this wizard is concerned:
        /// the auto activation handlers are detached first.
        /// </summary>
        private void KeyEnter(object sender, EventArgs e)
        {
            _autoActivationService.KeyReceived -= OnAutoActivationServiceOnKeyReceived;
            _autoActivationService.KeyReceiveFailed -= OnAutoActivationServiceOnKeyReceiveFailed;

            _analytics.HandleEvent(new ShowInsertKeyWindowEvent(_purchaseFormSource));
            _packSaleUiService.ShowEnterKey();
        }

        /// <summary>
        /// The key comes from the auto activation service's Key property, not from the KeyReceived
        /// argument.
        /// </summary>
        private void EnterReceivedKey(object sender, EventArgs e)
        {
            _autoActivationService.KeyReceived -= OnAutoActivationServiceOnKeyReceived;
            _autoActivationService.KeyReceiveFailed -= OnAutoActivationServiceOnKeyReceiveFailed;

            _analytics.HandleEvent(new KeyActivationSuccessWindowShowEvent(_autoActivationService.Key));
            _packSaleUiService.ShowReceivedKey(_autoActivationService.Key);
        }

        private void WaitingForKey(object sender, EventArgs e)
        {
            _analytics.HandleEvent(new KeyActivationLoadingWindowShowEvent());
            _packSaleUiService.ShowWaitingKey();
        }

        private void OnAutoActivationServiceOnKeyReceiveFailed()
        {
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.KeyRetrievalFailed);
        }

        private void OnAutoActivationServiceOnKeyReceived(string key)
        {
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.KeyRetrievedSuccessfully);
        }

        /// <summary>
        /// Regular offer: resets the discount flag and refreshes payment parameters before logging
        /// the show event and opening the UI.
        /// </summary>
        private void ShowOffer(object sender, EventArgs e)
        {
            _isDiscountOffer = false;
            SetAdditionalParameterToPaymentAnalyticsData();
            SendShowOfferEvent(PackType.MegaPackEveryhwere.ToString());
            _packSaleUiService.ShowOffer();
        }

        /// <summary>
        /// Web offer variant: same flag and parameter reset, but the offer is shown through the web
        /// offer service and no show event is sent here.
        /// </summary>
        private void WebOfferShow(object sender, EventArgs e)
        {
            _isDiscountOffer = false;
            SetAdditionalParameterToPaymentAnalyticsData();
            _webOfferService.ShowOffer();
        }

        /// <summary>
        /// Marks the survey as shown in application settings after opening it.
        /// </summary>
        private void SurveyShownHandler()
        {
            _analytics.HandleEvent(new ShowSurveyAfterOfferEvent());
            _packSaleUiService.ShowSurveyAfterOffer();
            _applicationSettings.IsSurveyAlreadyShown = true;
        }

        /// <summary>
        /// Closing the survey continues the flow through ContinueSurveyHandling rather than
        /// CloseClicked.
        /// </summary>
        private void CloseSurveyClickedHandler()
        {
            _analytics.HandleEvent(new CloseSurveyButtonClickedEvent());
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.ContinueSurveyHandling);
        }

        /// <summary>
        /// When the discount condition is not applicable, HandleClose fires CloseClicked, so the
        /// flow behaves as if the user closed the window.
        /// </summary>
        private void ShowDiscountOffer(object sender, EventArgs e)
        {
            if (_giraffeDisplayCondition.IsApplicable())
            {
                _isDiscountOffer = true;
                SendShowDiscountOfferEvent(PackType.MegaPackEveryhwere.ToString());
                _packSaleUiService.ShowDiscountOffer();
            }
            else
                HandleClose();
        }

        /// <summary>
        /// Logs the close only when the last checked key could be accepted.
        /// </summary>
        private void EnterKeyTypingClose(object sender, EventArgs e)
        {
            if (_keyValidationResult.CanAcceptKey)
            {
                _analytics.HandleEvent(new InsertKeyWindowWithKeyClosedEvent());
            }
        }

        /// <summary>
        /// Public close entry point; it fires the same trigger as the explicit ICloseHandler
        /// implementation.
        /// </summary>
        public void HandleClose()
        {
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.CloseClicked);
        }

        /// <summary>
        /// Chooses the first trigger in priority order: installed pack, web offer split test,
        /// checkout entry point, then the regular offer. Example: with the pack installed the key
        /// screen opens, whatever the split test or entry point.
        /// </summary>
        public void Start()
        {
            // Passes the installed license key so the key screen can display it.
            if (_megaPack.IsInstalled)
            {
                _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.EnterKeyInstalledShow, _megaPack.GetLicense()
                    .Key);
            }
            else if (SplitTestExtensions.AddedAndRolledWith(
                         SplitTests.Get<WebOfferSplitTest>(),
                         WebOfferSplitTest.Groups.Enabled) &&
                     IsSuitableSourceForWebOffer(_source))
            {
                _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.WebOfferShow);
            }
            else if (EntryPointOffer != null && EntryPoint != StartFrom.Offer)
            {
                // Any entry point other than Offer and Checkout here is DiscountCheckout.
                var trigger = EntryPoint == StartFrom.Checkout ? MegaPackEverywhereStateMachineTrigger.StartFromCheckout : MegaPackEverywhereStateMachineTrigger.StartFromDiscountCheckout;
                _stateMachine.Fire(trigger, EntryPointOffer);
            }
            else
            {
                _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.OfferShow);
            }
        }

        /// <summary>
        /// Logs the click only when the three-price split test was added, then always moves the
        /// flow to key entry.
        /// </summary>
        void IOfferResultHandler.HandleAlreadyHaveKey()
        {         
            if (SplitTests.WasAdded<StayOpenThreePriceOfferV2SplitTest>())
            {
                var itemName = _isDiscountOffer ? "Giraffe Mega Pack" : "Mega Pack";
                _analytics.HandleEvent(
                    new ClickAlreadyHaveKeyButtonEvent(itemName, _purchaseFormSource, _offerwallTunnelMap.Tunnel.ToAnalyticsString()));
            }

            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.OfferAlreadyHaveKeyClicked);
        }

        void IOfferResultHandler.HandlePayWithPayPal(IOffer offer)
        {
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.OfferPayPalButtonClicked, offer);
        }

        void IOfferResultHandler.HandlePayWithCard(IOffer offer)
        {
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.OfferFastSpringButtonClicked, offer);
        }

        /// <summary>
        /// A price click is routed like a card payment click, with the same FastSpring trigger.
        /// </summary>
        void IMegaPackSellingWizard.HandlePayFromPrice(IOffer offer)
        {
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.OfferFastSpringButtonClicked, offer);
        }

        void ICloseHandler.HandleClose()
        {
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.CloseClicked);
        }

        void ISurveyHandler.HandleOk()
        {
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.SurveyOkClicked);
        }

        void IEnterKeyResultHandler.HandleKeyChanged(string key)
        {
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.EnterKeyTyping, key);
        }

        /// <summary>
        /// The analytics event depends on how the key arrived: one kind if the state machine
        /// reports automatic activation, another for a manually entered key. Both paths then fire
        /// EnterKeyAccept.
        /// </summary>
        void IEnterKeyResultHandler.HandleEnteredKeyAccept(string key)
        {
            if (_stateMachine.HasKeyBeenActivatedAutomatically())
            {
                _analytics.HandleEvent(new KeyActivationSuccessWindowClickEvent());
            }
            else
            {
                _analytics.HandleEvent(new InsertKeyWindowWithKeyEvent(key));
            }
            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.EnterKeyAccept, key);
        }

        /// <summary>
        /// Same split-test-gated logging as HandleAlreadyHaveKey, then the flow moves to the
        /// get-key step.
        /// </summary>
        void IEnterKeyResultHandler.HandleGetKeyLink()
        {
            if (SplitTests.WasAdded<StayOpenThreePriceOfferV2SplitTest>())
            {
                var itemName = _isDiscountOffer ? "Giraffe Mega Pack" : "Mega Pack";
                _analytics.HandleEvent(
                    new ClickBuyTheKeyEvent(itemName, _purchaseFormSource, _offerwallTunnelMap.Tunnel.ToAnalyticsString()));
            }

            _stateMachine.Fire(MegaPackEverywhereStateMachineTrigger.EnterKeyGetKey);
        }

        /// <summary>
        /// Reactivates outside the state machine: on success it activates and closes the key window
        /// without firing a trigger. On failure it does nothing.
        /// </summary>
        public void HandleReactivateKeyLink(string key)
        {
            if (_reactivateKeyService.TryReactivateKey(key))
            {
                _megaPack.Activate(key);
                _keyActivationStatisticsSender?.SendKeyActivation(key);

                _packSaleUiService.CloseEnterKey();
            } 
        }

        /// <summary>
        /// Callers always get NotSupportedException.
        /// </summary>
        public void HandleGetFreeKeyLink(string key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Logs a regular offer show with a name chosen by the yearly offer flags; packName is not
        /// used in building it.
        /// </summary>
        private void SendShowOfferEvent(string packName)
        {
            var packFullName = "Mega Pack";
            
            // The 2027 check comes after the 2026 check, so it wins when both are enabled.
            // Example: both on gives "Mega Pack Dravoto 2027 FVC".
            if (Dravoto20XXOffers.Is2026OffersEnabled)
            {
                packFullName = "Mega Pack Dravoto 2026";
            }

            if (Dravoto20XXOffers.Is2027OffersEnabled)
            {
                packFullName = "Mega Pack Dravoto 2027 FVC";
            }

            _analytics.HandleEvent(new ShowPackOfferEvent(packFullName, false, _purchaseFormSource, _offerwallTunnelMap.Tunnel.ToAnalyticsString()));
        }

        /// <summary>
        /// Discount variant of the show event. Example: only the 2026 flag on gives "Giraffe Mega
        /// Pack Dravoto 2026". It also sends the gold pack show event and the discount sender's
        /// event.
        /// </summary>
        private void SendShowDiscountOfferEvent(string packName)
        {
            var packFullName = "Giraffe Mega Pack";

            if (Dravoto20XXOffers.Is2026OffersEnabled)
            {
                packFullName = "Giraffe Mega Pack Dravoto 2026";
            }

            if (Dravoto20XXOffers.Is2027OffersEnabled)
            {
                packFullName = "Giraffe Mega Pack Dravoto 2027 FVC";
            }

            _analytics.HandleEvent(new ShowPackOfferEvent(packFullName, false, _purchaseFormSource, _offerwallTunnelMap.Tunnel.ToAnalyticsString()));
            _analytics.HandleEvent(new GiraffeGoldPackShowFormEvent(_wizardSessionId));
            _discountOfferAnalyticsSender.SendShowDiscountOfferEvent(packName, null);
        }

        /// <summary>
        /// Sends an extra per-session click event only for the one-year and unlimited offer types.
        /// Every offer then gets the generic payment click and the pay-selected event.
        /// </summary>
        private void SendAnalyticsOnPaypalButtonClicked(OfferAcceptedEventArgs offerAcceptedEventArgs, bool fromDiscount, Guid paymentSessionId)
        {
            switch (offerAcceptedEventArgs.Offer.Type)
            {
                case OfferType.ScreenRecorderOneYearLicense:
                    _analytics.HandleEvent(new MegaPackPayPalOneYearClickEvent(_wizardSessionId));
                    break;
                case OfferType.ScreenRecorderUnlimitedLicense:
                    _analytics.HandleEvent(new MegaPackPayPalUnlimitedClickEvent(_wizardSessionId));
                    break;
            }

            // Same flag order as the show events. Example: discount with both flags on gives
            // "Giraffe Mega Pack Dravoto 2027 FVC".
            var packFullName = fromDiscount ? "Giraffe Mega Pack" : "Mega Pack";
            if (Dravoto20XXOffers.Is2026OffersEnabled)
            {
                packFullName = fromDiscount ? "Giraffe Mega Pack Dravoto 2026" : "Mega Pack Dravoto 2026";
            }

            if (Dravoto20XXOffers.Is2027OffersEnabled)
            {
                packFullName = fromDiscount ? "Giraffe Mega Pack Dravoto 2027 FVC" : "Mega Pack Dravoto 2027 FVC";
            }
            // "PP" marks PayPal; the offer type is sent with its enum name.
            _analytics.HandleEvent(new ClickPaymentButtonEvent(packFullName, "PP", offerAcceptedEventArgs.Offer.Type.ToString(), paymentSessionId, _purchaseFormSource, _offerwallTunnelMap.Tunnel.ToAnalyticsString()));
            _offerAnalyticsSender.SendPaySelectedEvent(offerAcceptedEventArgs.Offer, "paypal", _purchaseFormSource);
            
        }
        
        /// <summary>
        /// Card counterpart of the PayPal analytics, with "FS" and "fastspring" labels.
        /// </summary>
        private void SendAnalyticsOnFastspringButtonClicked(OfferAcceptedEventArgs offerAcceptedEventArgs, bool fromDiscount, Guid paymentSessionId)
        {
            switch (offerAcceptedEventArgs.Offer.Type)
            {
                case OfferType.ScreenRecorderOneYearLicense:
                    _analytics.HandleEvent(new MegaPackFastSpringOneYearClickEvent(_wizardSessionId));
                    break;
                case OfferType.ScreenRecorderUnlimitedLicense:
                    _analytics.HandleEvent(new MegaPackFastSpringUnlimitedClickEvent(_wizardSessionId));
                    break;
            }

            var packFullName = fromDiscount ? "Giraffe Mega Pack" : "Mega Pack";
            if (Dravoto20XXOffers.Is2026OffersEnabled)
            {
                packFullName = fromDiscount ? "Giraffe Mega Pack Dravoto 2026" : "Mega Pack Dravoto 2026";
            }
            if (Dravoto20XXOffers.Is2027OffersEnabled)
            {
                packFullName = fromDiscount ? "Giraffe Mega Pack Dravoto 2027 FVC" : "Mega Pack Dravoto 2027 FVC";
            }
            // Here the offer type goes through ToUserBehaviorAnalyticsString rather than the enum
            // name used on the PayPal path.
            _analytics.HandleEvent(new ClickPaymentButtonEvent(packFullName, "FS", offerAcceptedEventArgs.Offer.Type.ToUserBehaviorAnalyticsString(), paymentSessionId, _purchaseFormSource, _offerwallTunnelMap.Tunnel.ToAnalyticsString()));
            _offerAnalyticsSender.SendPaySelectedEvent(offerAcceptedEventArgs.Offer, "fastspring", _purchaseFormSource);
        }

        /// <summary>
        /// Writes the purchase form source and the current tunnel into the shared payment
        /// parameters builder.
        /// </summary>
        private void SetAdditionalParameterToPaymentAnalyticsData()
        {
            _paymentParametersBuilder.SetAdditionalParameter("fvc_mega_pack_from", _purchaseFormSource);
            _paymentParametersBuilder.SetAdditionalParameter("features", _offerwallTunnelMap.Tunnel.ToAnalyticsString());
        }
    }
}
