/*
 * Declares the factory that PackViewModelsFactory calls for discount offer view models.
 */
using Monetization.ViewModels;

namespace Monetization.Services
{
    public interface IDiscountOfferViewModelFactory
    {
        IDiscountOfferViewModel CreateDiscountOfferViewModel();
    }
}
