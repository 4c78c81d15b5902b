/*
 * Holds a single offer and a key-entry panel for a super-sale view. SwitchTo accepts either
 * through IViewModelWithVisibility, and closing is exposed as a command and an event.
 */
using System;
using System.Windows.Input;

namespace Monetization.ViewModels
{
    public interface ISuperSalePackStateViewModel
    {
        event Action OnCloseClicked;

        string Title { get; }

        ISingleOfferViewModel OfferViewModel { get; set; }
        IEnterKeyViewModel EnterKeyViewModel { get; set; }
        ICommand CloseCommand { get; }

        void SwitchTo(IViewModelWithVisibility viewModel);
    }
}
