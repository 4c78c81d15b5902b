/*
 * Exposes the exit-offer sale UI service spy through a read-only property for inspection.
 */
using Monetization.Services.KingLevel;

namespace Monetization.Wizards.ExitOffer
{
    public interface IPackThroughExitOfferSellingWizardSpy
    {
        IExitOfferSaleUiServiceSpy PackSaleUiService { get; }
    }
}
