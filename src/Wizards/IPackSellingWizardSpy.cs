/*
 * Exposes the pack sale UI service spy through a read-only property for inspection.
 */
using Monetization.Services;

namespace Monetization.Wizards
{
    public interface IPackSellingWizardSpy
    {
        IPackSaleUiServiceSpy PackSaleUiService { get; }
    }
}
