/*
 * Drives the pack sale windows. InitializeViewModels must be called once first. It builds a
 * container view model and its offer, discount offer, enter-key, waiting-key and survey children
 * through the factory, and wires their events to the given handlers. Each Show method switches the
 * container to one child and opens the container window only if it is not already marked as shown.
 * Barrier and gift view models are separate windows shown directly through the navigator. Every
 * other public method throws InvalidOperationException if called before initialization.
 */
using System;
using Common.Services;
using Common.Tools;
using Common.DravotoDialogs;
using Monetization.Packs;
using Monetization.ResultHandlers;
using Monetization.ViewModels;
using Monetization.Wizards.Mega;

namespace Monetization.Services
{
    public class PackSaleUiService : IPackSaleUiService, IPackSaleUiServiceSpy
    {
        private readonly IPackViewModelsFactory _packViewModelsFactory;
        private readonly INavigator _navigator;
        private readonly INotifyDialogShower _notifyDialogShower;
        /// <summary>
        /// Marks whether the container window is shown, so EnsureContainerViewVisible never
        /// navigates to it twice. The container's close event and CloseEnterKey clear it.
        /// </summary>
        private bool _containerViewVisible;
        private bool _isInitialized;

        public IPackStateViewModel ContainerViewModel { get; private set; }

        public PackSaleUiService(IPackViewModelsFactory packViewModelsFactory, INavigator navigator, INotifyDialogShower notifyDialogShower)
        {
            _packViewModelsFactory = packViewModelsFactory;
            _navigator = navigator;
            _notifyDialogShower = notifyDialogShower;
        }

        public void InitializeViewModels(
            IOfferResultHandler offerHandler,
            IEnterKeyResultHandler enterKeyHandler,
            ISurveyHandler surveyHandler)
        {
            if (_isInitialized)
            {
                throw new InvalidOperationException("Already initialized");
            }

            // The flag is set before the view models are built, so a second call throws even if
            // the first one failed partway.
            _isInitialized = true;


            // The container must exist first, because each Initialize helper below stores its
            // child view model on it.
            ContainerViewModel = _packViewModelsFactory.CreatePackContainerViewModel();

            InitializeOfferViewModel(offerHandler);
            InitializeDiscountOfferViewModel(offerHandler);
            InitializeEnterKeyViewModel(enterKeyHandler);
            InitializeWaitingKeyViewModel();
            InitializeSurveyAfterOfferViewModel(surveyHandler);

            // Delegates run in the order they were subscribed, so the offer handler sees the close
            // before the flag is cleared. The next Show then opens the container window again.
            ContainerViewModel.CloseClicked += offerHandler.HandleClose;
            ContainerViewModel.CloseClicked += () => { _containerViewVisible = false; };
        }

        public void ShowBarrier(IBarrierViewModel barrierViewModel, IBarrierHandler handler)
        {
            EnsureInitialized();

            // These subscriptions are added on every call and not removed here. Showing the same
            // barrier view model twice makes each press reach the handler twice.
            barrierViewModel.AcceptOfferPressed += handler.HandleAccept;
            barrierViewModel.ClosePressed += handler.HandleClose;

            // The type check means HandleShown runs only when a barrier view model is reported as
            // shown, not when some other window appears.
            Action<object> onWindowShown = viewModel =>
            {
                if (viewModel is IBarrierViewModel)
                {
                    handler.HandleShown();
                }
            };

            // The listener is attached only while NavigateTo runs and is removed in the finally
            // block. HandleShown therefore fires only for a window reported during that call, and
            // a failed navigation does not leave the listener attached.
            try
            {
                _navigator.WindowShown += onWindowShown;
                _navigator.NavigateTo(barrierViewModel);
            }
            finally
            {
                _navigator.WindowShown -= onWindowShown;
            }
        }

        public void ShowGift(IGiftViewModel giftViewModel, IGiftHandler handler)
        {
            EnsureInitialized();

            // Same pattern as the barrier: the continue handler is added per call, and HandleShown
            // runs only for a gift view model reported while NavigateTo runs.
            giftViewModel.ContinuePressed += handler.HandleContinue;

            Action<object> onWindowShown = viewModel =>
            {
                if (viewModel is IGiftViewModel)
                {
                    handler.HandleShown();
                }
            };

            try
            {
                _navigator.WindowShown += onWindowShown;
                _navigator.NavigateTo(giftViewModel);
            }
            finally
            {
                _navigator.WindowShown -= onWindowShown;
            }
        }

        public void ShowOffer()
        {
            EnsureInitialized();

            // The container switches child before navigation, so a newly opened window already
            // shows the offer.
            ContainerViewModel.SwitchTo(ContainerViewModel.OfferViewModel);
            EnsureContainerViewVisible();
        }




        public void ShowSurveyAfterOffer()
        {
            EnsureInitialized();

            ContainerViewModel.SwitchTo(ContainerViewModel.SurveyAfterOfferViewModel);
            EnsureContainerViewVisible();
        }

        public void ShowDiscountOffer()
        {
            EnsureInitialized();

            ContainerViewModel.SwitchTo(ContainerViewModel.DiscountOfferViewModel);
            EnsureContainerViewVisible();
        }

        public void ShowEnterKey()
        {
            EnsureInitialized();

            // The close button is shown again here because ShowWaitingKey and ShowReceivedKey hide
            // it.
            ContainerViewModel.IsCloseButtonVisible = true;
            // A leftover key is cleared with IsVisible briefly true and then set back to false.
            // ShowReceivedKey and ShowEnterKeyInstalled use the same pattern when they assign a
            // key. If the Key setter raises PropertyChanged, the hook wired at initialization
            // passes the empty key to HandleKeyChanged.
            if (!string.IsNullOrEmpty(ContainerViewModel.EnterKeyViewModel.Key))
            {
                ContainerViewModel.EnterKeyViewModel.IsVisible = true;
                ContainerViewModel.EnterKeyViewModel.Key = string.Empty;
                ContainerViewModel.EnterKeyViewModel.IsVisible = false;
            }

            ContainerViewModel.SwitchTo(ContainerViewModel.EnterKeyViewModel);
            EnsureContainerViewVisible();
        }

        public void ShowWaitingKey()
        {
            EnsureInitialized();

            // The close button is hidden while waiting for a key, so the container cannot be
            // closed from this view.
            ContainerViewModel.IsCloseButtonVisible = false;
            ContainerViewModel.SwitchTo(ContainerViewModel.WaitingKeyViewModel);
            EnsureContainerViewVisible();
        }

        public void ShowReceivedKey(string key)
        {
            EnsureInitialized();

            // The finally block puts IsVisible back to false even if assigning the key throws, for
            // example from a key-changed handler.
            try
            {
                ContainerViewModel.EnterKeyViewModel.IsVisible = true;
                ContainerViewModel.EnterKeyViewModel.Key = key;
                ContainerViewModel.IsCloseButtonVisible = false;
            }
            finally
            {
                ContainerViewModel.EnterKeyViewModel.IsVisible = false;
            }

            // The field is locked so the received key cannot be edited. Nothing in ShowEnterKey
            // clears this lock.
            ContainerViewModel.EnterKeyViewModel.IsEnterKeyFieldDisabled = true;
            ContainerViewModel.SwitchTo(ContainerViewModel.EnterKeyViewModel);
            EnsureContainerViewVisible();
        }

        /// <summary>
        /// Navigation happens only on the first show after initialization or after a close. Later
        /// Show calls rely on SwitchTo alone to change what the open window displays.
        /// </summary>
        private void EnsureContainerViewVisible()
        {
            if (!_containerViewVisible)
            {
                _containerViewVisible = true;
                _navigator.NavigateTo(ContainerViewModel);
            }
        }

        public void ShowEnterKeyInstalled(string key)
        {
            EnsureInitialized();

            // This replaces the enter-key view model built at initialization with a new one whose
            // only accept handler closes the container. Handlers wired at initialization stay on
            // the old instance, and every later call works on this new one.
            ContainerViewModel.EnterKeyViewModel = _packViewModelsFactory.CreateEnterKeyViewModel();
            ContainerViewModel.EnterKeyViewModel.OnAcceptButtonClicked += s => { CloseEnterKey(); };
            try
            {
                ContainerViewModel.EnterKeyViewModel.IsVisible = true;
                ContainerViewModel.EnterKeyViewModel.Key = key;
            }
            finally
            {
                ContainerViewModel.EnterKeyViewModel.IsVisible = false;
            }

            ContainerViewModel.EnterKeyViewModel.IsEnterKeyFieldDisabled = true;
            // The key was just set to the same value, so ApplyKeyValidationResult leaves it
            // untouched and only stores this prebuilt result.
            ApplyKeyValidationResult(new KeyValidationResult(true, false, key, false, false, false, false, null));
            ContainerViewModel.SwitchTo(ContainerViewModel.EnterKeyViewModel);
            EnsureContainerViewVisible();
        }

        private void EnsureInitialized()
        {
            if (!_isInitialized)
            {
                throw new InvalidOperationException("Not initialized");
            }
        }

        public void ApplyKeyValidationResult(KeyValidationResult keyValidationResult)
        {
            EnsureInitialized();

            var enterKeyViewModel = ContainerViewModel.EnterKeyViewModel;
            // The null check stops Equals from throwing when no key has been set yet. When the
            // shown key already equals the result's key, for example both are "ABC", only the
            // validation result changes.
            if (enterKeyViewModel.Key == null || !enterKeyViewModel.Key.Equals(keyValidationResult.Key))
            {
                enterKeyViewModel.Key = keyValidationResult.Key;
            }

            enterKeyViewModel.KeyValidationResult = keyValidationResult;
        }

        private void SetUserInputState(bool isEnabled)
        {
            EnsureInitialized();

            ContainerViewModel.EnterKeyViewModel.AllowPressKey = isEnabled;
        }

        /// <summary>
        /// Key presses are disabled while the action runs and re-enabled afterwards, even if it
        /// throws. Input always ends up enabled, even if it was disabled before the call, and a
        /// nested call re-enables it as soon as the inner action finishes.
        /// </summary>
        public void ExecuteInDisabledKeyEnterContext(Action action)
        {
            SetUserInputState(false);
            try
            {
                action();
            }
            finally
            {
                SetUserInputState(true);
            }
        }

        public void CloseBarrier(IBarrierViewModel barrierViewModel)
        {
            EnsureInitialized();

            _navigator.CloseByInstance(barrierViewModel);
        }

        public void CloseGift(IGiftViewModel giftViewModel)
        {
            EnsureInitialized();

            _navigator.CloseByInstance(giftViewModel);
        }

        public void CloseEnterKey()
        {
            EnsureInitialized();

            // The whole container window is closed, not just the enter-key child. Clearing the
            // flag makes the next Show open it again.
            _navigator.CloseByInstance(ContainerViewModel);
            _containerViewVisible = false;
        }

        public void ShowSuccessDialog()
        {
            EnsureInitialized();

            _notifyDialogShower.Show();
        }

        private void InitializeOfferViewModel(IOfferResultHandler offerHandler)
        {
            ContainerViewModel.OfferViewModel = _packViewModelsFactory.CreateOfferViewModel();
            ContainerViewModel.OfferViewModel.OnAlreadyHaveKeyButtonClicked += offerHandler.HandleAlreadyHaveKey;
            ContainerViewModel.OfferViewModel.OnPayPalButtonClicked += offerHandler.HandlePayWithPayPal;
            ContainerViewModel.OfferViewModel.OnPayWithCardButtonClicked += offerHandler.HandlePayWithCard;

            // Only handlers that also implement IMegaPackSellingWizard receive the card payment
            // from the price label. For any other handler that event has no subscriber.
            if (offerHandler is IMegaPackSellingWizard megaWizardHandler)
            {
                ContainerViewModel.OfferViewModel.OnPayWithCardFromPriceLabelClicked += megaWizardHandler.HandlePayFromPrice;
            }
        }

        private void InitializeDiscountOfferViewModel(IOfferResultHandler offerHandler)
        {
            ContainerViewModel.DiscountOfferViewModel = _packViewModelsFactory.CreateDiscountOfferViewModel();
            ContainerViewModel.DiscountOfferViewModel.OnPayPalButtonClicked += offerHandler.HandlePayWithPayPal;
            ContainerViewModel.DiscountOfferViewModel.OnPayWithCardButtonClicked += offerHandler.HandlePayWithCard;
            ContainerViewModel.DiscountOfferViewModel.OnAlreadyHaveKeyButtonClicked += offerHandler.HandleAlreadyHaveKey;
        }

        private void InitializeEnterKeyViewModel(IEnterKeyResultHandler enterKeyHandler)
        {
            ContainerViewModel.EnterKeyViewModel = _packViewModelsFactory.CreateEnterKeyViewModel();
            ContainerViewModel.EnterKeyViewModel.OnAcceptButtonClicked += enterKeyHandler.HandleEnteredKeyAccept;
            // Only Key changes are forwarded. The key is read through the container when the event
            // fires, so the value comes from whichever enter-key view model the container holds at
            // that moment.
            ContainerViewModel.EnterKeyViewModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(ContainerViewModel.EnterKeyViewModel.Key))
                {
                    enterKeyHandler.HandleKeyChanged(ContainerViewModel.EnterKeyViewModel.Key);
                }
            };
            ContainerViewModel.EnterKeyViewModel.OnGetKeyLinkClicked += (sender, args) => { enterKeyHandler.HandleGetKeyLink(); };
            ContainerViewModel.EnterKeyViewModel.OnReactivateKeyClicked += (sender, args) =>
            {
                enterKeyHandler.HandleReactivateKeyLink(ContainerViewModel.EnterKeyViewModel.Key);
            };

            // The enter-key button leads to the same HandleEnteredKeyAccept as the accept button,
            // passing the key currently held by the container's enter-key view model.
            ContainerViewModel.EnterKeyViewModel.OnEnterKeyButtonClicked += (sender, args) =>
            {
                enterKeyHandler.HandleEnteredKeyAccept(ContainerViewModel.EnterKeyViewModel.Key);
            };

            ContainerViewModel.EnterKeyViewModel.OnGetFreeKeyClicked += (sender, args) =>
            {
                enterKeyHandler.HandleGetFreeKeyLink(ContainerViewModel.EnterKeyViewModel.Key);
            };
        }

        private void InitializeWaitingKeyViewModel()
        {
            // The waiting view gets no handlers; it only displays while the key is awaited.
            ContainerViewModel.WaitingKeyViewModel = _packViewModelsFactory.CreateWaitingKeyViewModel();
        }

        private void InitializeSurveyAfterOfferViewModel(ISurveyHandler surveyHandler)
        {
            ContainerViewModel.SurveyAfterOfferViewModel = _packViewModelsFactory.CreateSurveyAfterOfferViewModel();
            // Only the survey's OK event is routed to the survey handler.
            ContainerViewModel.SurveyAfterOfferViewModel.OkSurveyClicked += surveyHandler.HandleOk;
        }
    }
}
