/*
 * Holds an offer, a key-entry panel and a key-waiting panel for an exit-offer view. SwitchTo
 * accepts any of the three, since each implements IViewModelWithVisibility. The close action is
 * exposed both as CloseCommand and as OnCloseClicked.
 */
using System;
using System.Windows.Input;

namespace Monetization.ViewModels
{
    public interface IExitOfferStateViewModel
    {
        event Action OnCloseClicked;
        
        string Title { get; }

        ISingleOfferViewModel OfferViewModel { get; set; }
        IEnterKeyViewModel EnterKeyViewModel { get; set; }
		IWaitingKeyViewModel WaitingKeyViewModel { get; set; }

        ICommand CloseCommand { get; }

        void SwitchTo(IViewModelWithVisibility viewModel);
        
        // bindable
        bool IsCloseButtonVisible { get; set; }
    }
}
