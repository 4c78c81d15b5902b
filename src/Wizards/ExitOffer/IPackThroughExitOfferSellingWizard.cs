/*
 * Runs a pack sale through an exit offer, handling offer, close and key-entry results. Besides
 * Completed, it reports whether the offer was declined or accepted.
 */
using System;
using Monetization.ResultHandlers;

namespace Monetization.Wizards.ExitOffer
{
    public interface IPackThroughExitOfferSellingWizard : IOfferResultHandler, ICloseHandler, IEnterKeyResultHandler
    {
        event Action Completed;
        event Action OfferDeclined;
        event Action OfferAccepted;
        void Start();
    }
}
