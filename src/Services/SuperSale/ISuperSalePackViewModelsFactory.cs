/*
 * Builds the super sale container, enter-key and single-offer view models, with no discount,
 * waiting or survey ones.
 */
using Monetization.ViewModels;

namespace Monetization.Services.SuperSale
{
    public interface ISuperSalePackViewModelsFactory
    {
        ISuperSalePackStateViewModel CreatePackContainerViewModel();
        IEnterKeyViewModel CreateEnterKeyViewModel();
        ISingleOfferViewModel CreateOfferViewModel();
    }
}
