/*
 * Exposes the pack state container view model, which IPackSaleUiService inherits.
 */
using Monetization.ViewModels;

namespace Monetization.Services
{
    public interface IPackSaleUiServiceSpy
    {
        IPackStateViewModel ContainerViewModel { get; }
    }
}
