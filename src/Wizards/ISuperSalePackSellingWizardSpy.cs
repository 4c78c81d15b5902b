/*
 * Exposes the super-sale pack UI service spy through a read-only property.
 */
using Monetization.Services.SuperSale;

namespace Monetization.Wizards
{
    public interface ISuperSalePackSellingWizardSpy
    {
        ISuperSalePackUiServiceSpy PackSaleUiService { get; }
    }
}
