/*
 * Exposes the super sale container view model, as IPackSaleUiServiceSpy does for packs.
 */
using Monetization.ViewModels;

namespace Monetization.Services.SuperSale
{
    public interface ISuperSalePackUiServiceSpy
    {
        ISuperSalePackStateViewModel ContainerViewModel { get; }
    }
}
