using Monetization.ViewModels;

namespace Monetization.Services
{
    /// <summary>
    /// Builds the view models of one pack-sale window; every call returns a new instance.
    /// </summary>
    public interface IPackViewModelsFactory
    {
        IPackStateViewModel CreatePackContainerViewModel();
        IOfferViewModel CreateOfferViewModel();
        IDiscountOfferViewModel CreateDiscountOfferViewModel();
        IEnterKeyViewModel CreateEnterKeyViewModel();
        IWaitingKeyViewModel CreateWaitingKeyViewModel();
        ISurveyAfterOfferViewModel CreateSurveyAfterOfferViewModel();
    }
}
