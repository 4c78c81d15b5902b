/*
 * Declares the pack sale UI: handlers for the offer, key entry and survey are given once, while
 * the barrier and gift take their own view model and handler on each show, and ContainerViewModel
 * comes from IPackSaleUiServiceSpy.
 */
using System;
using Common.Tools;
using Monetization.ResultHandlers;
using Monetization.ViewModels;

namespace Monetization.Services
{
    /// <summary>
    /// Shows the pack sale screens; InitializeViewModels comes first.
    /// </summary>
    public interface IPackSaleUiService : IPackSaleUiServiceSpy
    {
        void InitializeViewModels(IOfferResultHandler offerHandler, IEnterKeyResultHandler enterKeyHandler, ISurveyHandler surveyHandler);
        void ShowBarrier(IBarrierViewModel barrierViewModel, IBarrierHandler handler);
        void ShowGift(IGiftViewModel giftViewModel, IGiftHandler handler);
        void ShowOffer();
        void ShowSurveyAfterOffer();
        void ShowDiscountOffer();
        void ShowEnterKey();
        void ShowWaitingKey();
        void ShowReceivedKey(string key);
        void ShowEnterKeyInstalled(string key);
        void ApplyKeyValidationResult(KeyValidationResult keyValidationResult);
        /// <summary>
        /// Takes the work as an Action to run while key entry is disabled.
        /// </summary>
        void ExecuteInDisabledKeyEnterContext(Action action);
        void CloseBarrier(IBarrierViewModel barrierViewModel);
        void CloseGift(IGiftViewModel giftViewModel);
        void CloseEnterKey();
        void ShowSuccessDialog();
    }
}
