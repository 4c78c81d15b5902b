using System;
using Common.Tools;
using Monetization.ResultHandlers;
using Monetization.ViewModels;

namespace Monetization.Services.SuperSale
{
    public interface ISuperSalePackViewModelsFactory
    {
        ISuperSalePackStateViewModel CreatePackContainerViewModel();
        IEnterKeyViewModel CreateEnterKeyViewModel();
        ISingleOfferViewModel CreateOfferViewModel();
    }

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

    public interface ISuperSalePackUiServiceSpy
    {
        ISuperSalePackStateViewModel ContainerViewModel { get; }
    }
}
