using System;
using System.Windows.Input;
using Common.Commands;
using Monetization.Payments;
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels {
    /// <summary>
    /// Discount panel for one offer; its countdown runs to the end of the local day.
    /// </summary>
    public class DiscountOfferViewModel : ViewModelBase, IDiscountOfferViewModel {
        private bool _isVisible;
        private bool _isBusy;

        public DiscountOfferViewModel(IOffer offer, IDiscountOfferTextProvider textProvider, IPaymentsButtonTextProvider paymentsButtonTextProvider) {
            Offer = offer;
            TextProvider = textProvider;
            PayPalButtonText = paymentsButtonTextProvider.PayPalButtonText;
            PayWithCardButtonText = paymentsButtonTextProvider.PayWithCardButtonText;
            PayPalCommand = new DelegateCommand(() => Pay(OnPayPalButtonClicked));
            PayWithCardCommand = new DelegateCommand(() => Pay(OnPayWithCardButtonClicked));
            AlreadyHaveKeyCommand = new DelegateCommand(() => OnAlreadyHaveKeyButtonClicked?.Invoke());
        }

        public event Action<IOffer> OnPayPalButtonClicked;
        public event Action<IOffer> OnPayWithCardButtonClicked;
        /// <summary>
        /// This panel has no price label, so the event is never raised.
        /// </summary>
        public event Action<IOffer> OnPayWithCardFromPriceLabelClicked { add { } remove { } }
        public event Action OnAlreadyHaveKeyButtonClicked;

        public IOffer Offer { get; }
        public IDiscountOfferTextProvider TextProvider { get; }
        public TimeSpan CountdownTime => DateTime.Today.AddDays(1) - DateTime.Now;

        public ICommand PayPalCommand { get; }
        public ICommand PayWithCardCommand { get; }
        public ICommand AlreadyHaveKeyCommand { get; }

        public PaymentButtonCountsVariants PaymentButtonCountsVariant => PaymentButtonCountsVariants.TwoButtons;
        public string PayPalButtonText { get; }
        public string PayWithCardButtonText { get; }

        public bool IsBusy {
            get { return _isBusy; }
            set {
                _isBusy = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Showing the panel refreshes the countdown; hiding it clears the busy flag.
        /// </summary>
        public bool IsVisible {
            get { return _isVisible; }
            set {
                _isVisible = value;
                if (!_isVisible) {
                    IsBusy = false;
                }
                OnPropertyChanged();
                OnPropertyChanged(nameof(CountdownTime));
            }
        }

        private void Pay(Action<IOffer> clicked) {
            IsBusy = true;
            clicked?.Invoke(Offer);
        }
    }
}
