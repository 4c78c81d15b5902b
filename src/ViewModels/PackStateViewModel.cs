/*
 * Hosts the offer, discount, enter-key, waiting-key and survey panels of a purchase window and
 * shows one at a time. The panels are assigned from outside; SwitchTo hides every assigned panel
 * and then makes the requested one visible, and the close command hides them all before raising
 * CloseClicked. Properties derived from panel visibility are announced again after each switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.Commands;
using Monetization.Model;
using Monetization.Services.DesignProviders;
using Monetization.Services.TextProviders.PackForms;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.ViewModels {
    public class PackStateViewModel : ViewModelBase, IPackStateViewModel {
        private readonly IPackFormsTextProvider _textProvider;
        private readonly IOfferDesignProvider _offerDesignProvider;

        private DelegateCommand _closeCommand;
        private bool _isEnabled = true;
        private bool _isCloseButtonVisible = true;
        

        public PackStateViewModel(IPackFormsTextProvider textProvider, IOfferDesignProvider offerDesignProvider) {
            _textProvider = textProvider;
            _offerDesignProvider = offerDesignProvider;
        }

        public event Action CloseClicked;

        public string Title => _textProvider.PurchaseHeader;

        /// <summary>
        /// Asks the provider again on every read.
        /// </summary>
        public OfferDesign OfferDesign => _offerDesignProvider.GetOfferDesign();

        public IOfferViewModel OfferViewModel { get; set; }

        public ISurveyAfterOfferViewModel SurveyAfterOfferViewModel { get; set; }

        public IDiscountOfferViewModel DiscountOfferViewModel { get; set; }

        public IEnterKeyViewModel EnterKeyViewModel { get; set; }

        public IWaitingKeyViewModel WaitingKeyViewModel { get; set; }


        public bool IsEnabled {
            get { return _isEnabled; }
            set {
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(ExecuteCloseCommand));

        /// <summary>
        /// Rebuilt on each access from the current property values, so reassigning a panel takes
        /// effect on the next switch or close; entries may be null.
        /// </summary>
        private IEnumerable<IViewModelWithVisibility> ContentViewModels => new IViewModelWithVisibility[] {
            OfferViewModel,
            DiscountOfferViewModel,
            EnterKeyViewModel,
            WaitingKeyViewModel,
            SurveyAfterOfferViewModel
        };

        /// <summary>
        /// The target must equal one of the five current panels; hiding all first leaves the
        /// requested panel as the only visible one.
        /// </summary>
        public void SwitchTo(IViewModelWithVisibility viewModel) {
            if (!ContentViewModels.Contains(viewModel)) {
                throw new ArgumentException("This view model does not contain view model to switch");
            }

            HideViewModels(ContentViewModels);
            viewModel.IsVisible = true;
            // The animal flags are computed from panel visibility and have no change notification
            // of their own, so they are raised here.
            OnPropertyChanged(nameof(IsAnimalVisible));
            OnPropertyChanged(nameof(IsOfferAnimalVisible));
            OnPropertyChanged(nameof(Title));
        }

        /// <summary>
        /// True only while the discount panel is assigned and visible.
        /// </summary>
        public bool IsAnimalVisible => DiscountOfferViewModel != null && DiscountOfferViewModel.IsVisible;
        public bool IsOfferAnimalVisible {
            get {
                // True only while the Dravoto20XXOffers 2026 or 2027 offers are enabled and the
                // offer panel is visible.
                if (Dravoto20XXOffers.Is2026OffersEnabled || Dravoto20XXOffers.Is2027OffersEnabled) {
                    if (OfferViewModel != null) {
                        return OfferViewModel.IsVisible;
                    }
                }

                return false;
            }
        }

        public bool IsCloseButtonVisible {
            get { return _isCloseButtonVisible; }
            set {
                _isCloseButtonVisible = value;
                OnPropertyChanged(nameof(IsCloseButtonVisible));
            }
        }

        /// <summary>
        /// Panels are hidden before subscribers hear of the close.
        /// </summary>
        private void ExecuteCloseCommand() {
            HideViewModels(ContentViewModels);
            CloseClicked?.Invoke();
        }

        private void HideViewModels(IEnumerable<IViewModelWithVisibility> viewModels) {
            foreach (var viewModel in viewModels) {
                // Unassigned panels are skipped.
                if (viewModel != null) {
                    viewModel.IsVisible = false;
                }
            }
        }
    }
}
