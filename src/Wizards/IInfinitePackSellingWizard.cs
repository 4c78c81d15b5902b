/*
 * Wizard for an infinite pack sale that handles offer, close, key-entry and barrier results. It
 * has three entry points, Start, StartWithoutBarrier and ShowEnterKeyInstalled, and signals
 * Completed.
 */
using System;
using Monetization.ResultHandlers;
using Monetization.ViewModels;

namespace Monetization.Wizards
{
    public interface IInfinitePackSellingWizard : IOfferResultHandler, ICloseHandler, IEnterKeyResultHandler, IBarrierHandler
    {
        void StartWithoutBarrier();
        void Start();
		void ShowEnterKeyInstalled();

        event Action Completed;
    }
}
