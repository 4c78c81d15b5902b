/*
 * Declares the already-have-key UI: set up its view model with texts and a handler, show or close
 * key entry, and apply validation results.
 */
using Common.Tools;
using Monetization.ResultHandlers;
using Monetization.Services.TextProviders;

namespace Monetization.Services
{
    public interface IAlreadyHaveKeyUiService
    {
        void InitializeViewModel(IAlreadyHaveKeyTextProvider textProvider, IAlreadyHaveKeyResultHandler resultHandler);
        void ShowEnterKey();
        void CloseEnterKey();
        void ApplyKeyValidationResult(KeyValidationResult keyValidationResult);
    }
}
