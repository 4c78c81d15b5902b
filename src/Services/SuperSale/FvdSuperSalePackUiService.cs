/*
 * Drives the super sale pack window. It builds a container view model holding an offer view and an
 * enter-key view, routes their button and key events to the offer and enter-key handlers, and
 * switches between the two views. InitializeViewModels must run once before anything else; every
 * other public method checks this and throws otherwise. The container is navigated to only while
 * _containerViewVisible is false. That flag is cleared by the close button and by CloseEnterKey.
 * The installed-key path swaps in a new enter-key view model with key entry disabled.
 */
using Common.DravotoDialogs;
using Common.Services;
using Common.Tools;
using Monetization.Payments;
using Monetization.ResultHandlers;
using Monetization.ViewModels;
using System;

namespace Monetization.Services.SuperSale
{
    public class FvdSuperSalePackUiService : IFvdSuperSalePackUiService, ISuperSalePackUiServiceSpy
    {
        private readonly ISuperSalePackViewModelsFactory _superSalePackViewModelsFactory;
        private readonly INavigator _navigator;
        private readonly INotifyDialogShower _notifyDialogShower;
        /// <summary>
        /// True while the container is shown through the navigator. It keeps
        /// EnsureContainerViewVisible from navigating a second time.
        /// </summary>
        private bool _containerViewVisible;
        private bool _isInitialized;

        public FvdSuperSalePackUiService(
            ISuperSalePackViewModelsFactory superSalePackViewModelsFactory,
            INavigator navigator,
            INotifyDialogShower notifyDialogShower
            )
        {
            _superSalePackViewModelsFactory = superSalePackViewModelsFactory;
            _navigator = navigator;
            _notifyDialogShower = notifyDialogShower;
        }

        public ISuperSalePackStateViewModel ContainerViewModel { get; private set; }

        public void InitializeViewModels(IOfferResultHandler offerHandler, IEnterKeyResultHandler enterKeyHandler)
        {
            if (_isInitialized) throw new InvalidOperationException("Already initialized");

            // The flag is set before anything is built. If the factory throws, a retry fails with
            // Already initialized.
            _isInitialized = true;

            ContainerViewModel = _superSalePackViewModelsFactory.CreatePackContainerViewModel();
            InitializeOfferViewModel(offerHandler);
            InitializeEnterKeyViewModel(enterKeyHandler);

            // Close handlers run in subscription order: the offer handler first, then the flag
            // reset that lets the next Show call navigate again.
            ContainerViewModel.OnCloseClicked += offerHandler.HandleClose;
            ContainerViewModel.OnCloseClicked += () => _containerViewVisible = false;
        }

        public void ApplyKeyValidationResult(KeyValidationResult keyValidationResult)
        {
            EnsureInitialized();
            var vm = ContainerViewModel.EnterKeyViewModel;
            // Equals is called on the current key, so that key must not be null. An equal key is
            // not reassigned, so this line raises no Key notification and triggers no
            // HandleKeyChanged call.
            if (!vm.Key.Equals(keyValidationResult.Key)) vm.Key = keyValidationResult.Key;
            vm.KeyValidationResult = keyValidationResult;
        }

        public void CloseEnterKey()
        {
            EnsureInitialized();
            // Closes the whole container, whichever view is current at the time.
            _navigator.CloseByInstance(ContainerViewModel);
            _containerViewVisible = false;
        }

        private void SetUserInputState(bool isEnabled)
        {
            EnsureInitialized();
            ContainerViewModel.EnterKeyViewModel.AllowPressKey = isEnabled;
        }

        public void ExecuteInDisabledKeyEnterContext(Action action)
        {
            // In nested calls, input is re-enabled when the inner call returns, so the rest of the
            // outer action runs with input enabled.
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

        public void ShowEnterKey()
        {
            EnsureInitialized();

            ContainerViewModel.SwitchTo(ContainerViewModel.EnterKeyViewModel);

            EnsureContainerViewVisible();
        }

        public void ShowEnterKeyInstalled(string key)
        {
            EnsureInitialized();

            // The new view model gets only the handler that closes the window on accept. The
            // handlers attached in InitializeEnterKeyViewModel stay on the replaced instance.
            ContainerViewModel.EnterKeyViewModel = _superSalePackViewModelsFactory.CreateEnterKeyViewModel();
            ContainerViewModel.EnterKeyViewModel.OnAcceptButtonClicked += s => CloseEnterKey();

            var viewModel = ContainerViewModel.EnterKeyViewModel;

            // Key is set while IsVisible is true. IsVisible returns to false even if setting Key
            // throws.
            try
            {
                viewModel.IsVisible = true;
                ContainerViewModel.EnterKeyViewModel.Key = key;
            }
            finally
            {
                viewModel.IsVisible = false;
            }
           
            ContainerViewModel.EnterKeyViewModel.IsEnterKeyFieldDisabled = true;

            // Key already equals key at this point, so ApplyKeyValidationResult only stores the
            // new result on the view model.
            ApplyKeyValidationResult(new KeyValidationResult(true, false, key, false, false, false, false, null));

            ContainerViewModel.SwitchTo(ContainerViewModel.EnterKeyViewModel);

            EnsureContainerViewVisible();

        }
        public void ShowOffer()
        {
            EnsureInitialized();
            ContainerViewModel.SwitchTo(ContainerViewModel.OfferViewModel);
            EnsureContainerViewVisible();
        }

        public void ShowSuccessDialog()
        {
            EnsureInitialized();
            _notifyDialogShower.Show();
        }

        private void EnsureInitialized()
        {
            if (!_isInitialized) throw new InvalidOperationException("Not initialized");
        }

        private void InitializeOfferViewModel(IOfferResultHandler offerHandler)
        {
            ContainerViewModel.OfferViewModel = _superSalePackViewModelsFactory.CreateOfferViewModel() ;
            ContainerViewModel.OfferViewModel.OnAlreadyHaveKeyButtonClicked += offerHandler.HandleAlreadyHaveKey;
            ContainerViewModel.OfferViewModel.OnPayPalButtonClicked += offerHandler.HandlePayWithPayPal;
            ContainerViewModel.OfferViewModel.OnPayWithCardButtonClicked += offerHandler.HandlePayWithCard;
        }

        private void InitializeEnterKeyViewModel(IEnterKeyResultHandler enterKeyHandler)
        {
            ContainerViewModel.EnterKeyViewModel = _superSalePackViewModelsFactory.CreateEnterKeyViewModel();

            // The accept event passes its own argument, while the enter-key button below sends the
            // current Key. Both paths reach HandleEnteredKeyAccept.
            ContainerViewModel.EnterKeyViewModel.OnAcceptButtonClicked += enterKeyHandler.HandleEnteredKeyAccept;

            // These lambdas read ContainerViewModel.EnterKeyViewModel when they run. After
            // ShowEnterKeyInstalled, they see the key of the replacement, not that of the instance
            // that raised the event.
            ContainerViewModel.EnterKeyViewModel.PropertyChanged += (o, args) =>
            {
                if (args.PropertyName == nameof(ContainerViewModel.EnterKeyViewModel.Key))
                {
                    enterKeyHandler.HandleKeyChanged(ContainerViewModel.EnterKeyViewModel.Key);
                }
            };

            ContainerViewModel.EnterKeyViewModel.OnGetKeyLinkClicked += (o, args) => enterKeyHandler.HandleGetKeyLink();

            ContainerViewModel.EnterKeyViewModel.OnReactivateKeyClicked += (o, args) => enterKeyHandler.HandleReactivateKeyLink(ContainerViewModel.EnterKeyViewModel.Key);
            ContainerViewModel.EnterKeyViewModel.OnEnterKeyButtonClicked += (o, args) => enterKeyHandler.HandleEnteredKeyAccept(ContainerViewModel.EnterKeyViewModel.Key);
            ContainerViewModel.EnterKeyViewModel.OnGetFreeKeyClicked += (o, args) => enterKeyHandler.HandleGetFreeKeyLink(ContainerViewModel.EnterKeyViewModel.Key);
        }

        private void EnsureContainerViewVisible()
        {
            // For example, ShowOffer followed by ShowEnterKey navigates once; the second call only
            // switches the visible view.
            if (_containerViewVisible) return;

            _containerViewVisible = true;
            _navigator.NavigateTo(ContainerViewModel);
        }
    }
}
