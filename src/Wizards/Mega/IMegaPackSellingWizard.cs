/*
 * Mega pack sale wizard handling offer, close and key-entry results. Beyond Start and Completed,
 * HandlePayFromPrice accepts the IOffer to pay for when payment starts from a price.
 */
using System;
using Monetization.Payments;
using Monetization.ResultHandlers;
using Monetization.ViewModels;

namespace Monetization.Wizards.Mega
{
    public interface IMegaPackSellingWizard : IOfferResultHandler, ICloseHandler, IEnterKeyResultHandler
    {
        event Action Completed;
        void HandlePayFromPrice(IOffer offer);
        void Start();
    }
}
