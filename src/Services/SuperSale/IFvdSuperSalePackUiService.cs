/*
 * Declares the super sale UI, a narrower set than IPackSaleUiService: it has no survey, discount,
 * barrier, gift or waiting-key screens, and its initialization takes only the offer and enter-key
 * handlers.
 */
using System;
using Common.Tools;
using Monetization.ResultHandlers;

namespace Monetization.Services.SuperSale
{
    public interface IFvdSuperSalePackUiService
    {
        void InitializeViewModels(IOfferResultHandler offerHandler, IEnterKeyResultHandler enterKeyHandler);
        void ApplyKeyValidationResult(KeyValidationResult keyValidationResult);
        void CloseEnterKey();
        void ExecuteInDisabledKeyEnterContext(Action action);
        void ShowEnterKey();
        void ShowEnterKeyInstalled(string key);
        void ShowOffer();
        void ShowSuccessDialog();
    }
}
