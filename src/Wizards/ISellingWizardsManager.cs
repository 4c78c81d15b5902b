/*
 * Central entry point for three selling flows: it exposes each wizard as a property and starts
 * each with its own method. It reports completion through events for the mega-pack and gold
 * exit-offer flows only. Only the mega-pack start takes an argument, the same purchase form source
 * type that IMegaPackSellingWizardFactory needs.
 */
using System;
using Monetization.Payments;
using Monetization.Wizards.ExitOffer;
using Monetization.Wizards.Mega;

namespace Monetization.Wizards
{
    public interface ISellingWizardsManager
    {
        IMegaPackSellingWizard MegaPackEverywhereSellingWizard { get; }
        IPackThroughExitOfferSellingWizard GoldPackThroughExitOfferSellingWizard { get; }
        IAlreadyHaveKeyWizard AlreadyHaveKeyWizard { get; }

        void StartMegaPackEverywhereSellingWizard(MegaPackPurchaseFormSource source);
        void StartGoldPackThroughExitOfferSellingWizard();
        void StartAlreadyHaveKeyWizard();

        event Action MegaPackEverywhereSellingWizardCompleted;
        event Action GoldPackThroughExitOfferSellingWizardCompleted;
    }
}
