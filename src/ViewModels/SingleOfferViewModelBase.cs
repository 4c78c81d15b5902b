using System;
using System.Windows.Input;
using Common.Commands;
using Monetization.Payments;
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels {
    /// <summary>
    /// Panel for one offer: its PayPal, card and already-have-key commands raise their events with
    /// the offer, and a payment click keeps the panel busy until it is hidden.
    /// </summary>
    public abstract class SingleOfferViewModelBase : ViewModelBase, ISingleOfferViewModel {
        private bool _isVisible;
        private bool _isBusy;

        protected SingleOfferViewModelBase(IOffer offer, IPaymentsButtonTextProvider paymentsButtonTextProvider) {
            Offer = offer;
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
        /// Hiding the panel clears the busy flag, so a reopened panel is not left disabled.
        /// </summary>
        public virtual bool IsVisible {
            get { return _isVisible; }
            set {
                _isVisible = value;
                if (!_isVisible) {
                    IsBusy = false;
                }
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        private void Pay(Action<IOffer> clicked) {
            IsBusy = true;
            clicked?.Invoke(Offer);
        }
    }
}
