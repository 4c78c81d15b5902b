/*
 * Holds the super-sale window's two content panels, the offer and the key entry, and shows at most
 * one of them. SwitchTo hides every non-null panel before showing its target, and the close
 * command hides them all before raising OnCloseClicked. The panels are assigned from outside
 * through the public properties. The array in ContentViewModels is rebuilt on every read, so a
 * panel swapped in later is seen by the next switch or close.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Common.Commands;
using Monetization.Services.TextProviders.PackForms;

namespace Monetization.ViewModels {
    /// <summary>
    /// Container for the super-sale window: the offer or the key entry, one visible at a time.
    /// </summary>
    public class SuperSalePackStateViewModel : ViewModelBase, ISuperSalePackStateViewModel {
        private readonly IPackFormsTextProvider _textProvider;

        public SuperSalePackStateViewModel(IPackFormsTextProvider textProvider) {
            _textProvider = textProvider;
            CloseCommand = new DelegateCommand(ExecuteCloseCommand);
        }

        public event Action OnCloseClicked;

        public string Title => _textProvider.PurchaseHeader;

        public ISingleOfferViewModel OfferViewModel { get; set; }

        public IEnterKeyViewModel EnterKeyViewModel { get; set; }

        public ICommand CloseCommand { get; }

        /// <summary>
        /// Either entry may be null when its panel has not been assigned yet.
        /// </summary>
        private IViewModelWithVisibility[] ContentViewModels => new IViewModelWithVisibility[] {
            OfferViewModel,
            EnterKeyViewModel
        };

        /// <summary>
        /// The target must be one of the current panels; others throw ArgumentException.
        /// </summary>
        public void SwitchTo(IViewModelWithVisibility viewModel) {
            if (!ContentViewModels.Contains(viewModel)) {
                throw new ArgumentException("This view model does not contain view model to switch");
            }

            // Hiding everything first keeps a single panel visible. When the offer panel derives
            // from SingleOfferViewModelBase, hiding it also clears its busy flag.
            HideViewModels();
            viewModel.IsVisible = true;
        }

        private void ExecuteCloseCommand() {
            HideViewModels();
            OnCloseClicked?.Invoke();
        }

        private void HideViewModels() {
            // Null panels are skipped, so closing before both panels are set does not throw.
            foreach (var viewModel in ContentViewModels.Where(v => v != null)) {
                viewModel.IsVisible = false;
            }
        }
    }
}
