/*
 * Owns the one "already have a key" view model and shows it through the navigator.
 * InitializeViewModel must be called exactly once. It creates the view model and routes each of
 * its events to the given result handler. ShowEnterKey, CloseEnterKey and ApplyKeyValidationResult
 * then work on that same instance. Calling any of them before initialization, or initializing a
 * second time, throws InvalidOperationException.
 */
using System;
using Common.Services;
using Common.Tools;
using Monetization.ResultHandlers;
using Monetization.Services.TextProviders;
using Monetization.ViewModels;

namespace Monetization.Services
{
    public class AlreadyHaveKeyUiService : IAlreadyHaveKeyUiService, IAlreadyHaveKeyUiServiceSpy
    {
        private readonly INavigator _navigator;
        /// <summary>
        /// This flag is set once and never cleared, so the service cannot later be rebound to a
        /// different text provider or result handler.
        /// </summary>
        private bool _isInitialized;

        public AlreadyHaveKeyUiService(INavigator navigator)
        {
            _navigator = navigator;
        }

        public IAlreadyHaveKeyViewModel AlreadyHaveKeyViewModel { get; private set; }

        public void InitializeViewModel(IAlreadyHaveKeyTextProvider textProvider, IAlreadyHaveKeyResultHandler resultHandler)
        {
            if (_isInitialized)
            {
                throw new InvalidOperationException("Already initialized");
            }

            _isInitialized = true;

            AlreadyHaveKeyViewModel = new AlreadyHaveKeyViewModel(textProvider);
            AlreadyHaveKeyViewModel.OnAcceptButtonClicked += resultHandler.HandleEnteredKeyAccept;
            AlreadyHaveKeyViewModel.OnGetDravoto2025Clicked += resultHandler.HandleShowDravoto2025Offer;
            AlreadyHaveKeyViewModel.OnKeyPropertyChanged += resultHandler.HandleKeyChanged;
            AlreadyHaveKeyViewModel.OnCancel += resultHandler.HandleCancel;
            AlreadyHaveKeyViewModel.OnReactivateLinkClicked += resultHandler.HandleReactivateKey;
        }

        public void ShowEnterKey()
        {
            EnsureInitialized();

            _navigator.NavigateTo(AlreadyHaveKeyViewModel);
        }

        public void CloseEnterKey()
        {
            EnsureInitialized();

            _navigator.CloseByInstance(AlreadyHaveKeyViewModel);
        }

        public void ApplyKeyValidationResult(KeyValidationResult keyValidationResult)
        {
            EnsureInitialized();
            
            // The key is written only when it differs from the one already shown. A result for the
            // same key therefore updates only the validation state and leaves the entered text as
            // it is.
            if (!AlreadyHaveKeyViewModel.Key.Equals(keyValidationResult.Key))
            {
                AlreadyHaveKeyViewModel.Key = keyValidationResult.Key;
            }

            // The validation result is assigned after the key, so the view ends up showing it
            // against the matching key.
            AlreadyHaveKeyViewModel.KeyValidationResult = keyValidationResult;
        }

        private void EnsureInitialized()
        {
            if (!_isInitialized)
            {
                throw new InvalidOperationException("Not initialized");
            }
        }
    }
}
