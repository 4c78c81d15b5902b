/*
 * Coordinates the panels of a pack purchase view: the offer list, survey, discount offer,
 * key-entry and key-waiting panels are settable properties. SwitchTo accepts any of them, because
 * each implements IViewModelWithVisibility. The view also binds the design, title, animal and
 * close-button visibility, and IsEnabled. Closing is exposed as CloseCommand and CloseClicked.
 */
using System;
using System.Windows.Input;
using Monetization.Model;

namespace Monetization.ViewModels
{
    public interface IPackStateViewModel
    {
        event Action CloseClicked;

        string Title { get; }
        OfferDesign OfferDesign { get; }

        IOfferViewModel OfferViewModel { get; set; }
        ISurveyAfterOfferViewModel SurveyAfterOfferViewModel { get; set; }
        IDiscountOfferViewModel DiscountOfferViewModel { get; set; }
        IEnterKeyViewModel EnterKeyViewModel { get; set; }
        IWaitingKeyViewModel WaitingKeyViewModel { get; set; }

        ICommand CloseCommand { get; }

        void SwitchTo(IViewModelWithVisibility viewModel);

        //bindable:   
        bool IsAnimalVisible { get; }
        bool IsOfferAnimalVisible { get; }
        bool IsCloseButtonVisible { get; set; }
        bool IsEnabled { get; set; }
    }
}
