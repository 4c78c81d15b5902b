using System;
using System.Globalization;
using System.Windows.Input;
using Common.Commands;
using Monetization.Model.FVC;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Services.TextProviders.PackForms;

namespace Monetization.ViewModels {
    /// <summary>
    /// Super-sale panel for its one offer, with the price written in the culture it is given.
    /// </summary>
    public class SuperSaleOfferViewModel : ViewModelBase, ISingleOfferViewModel {
        private bool _isVisible;
        private bool _isBusy;

        public SuperSaleOfferViewModel(IOffer offer, IOfferCurrencyProvider offerCurrencyProvider, IPackFormsTextProvider formsTextProvider, SuperSalePacksSetModel packsSetModel, CultureInfo cultureInfo) {
            Offer = offer;
            PacksSetModel = packsSetModel;
            Price = offerCurrencyProvider.GetCurrency().ToCurrencySign() + offer.TotalPrice.ToString("N2", cultureInfo);
            PayPalButtonText = formsTextProvider.PayPalButtonText;
            PayWithCardButtonText = formsTextProvider.PayWithCardButtonText;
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
        public SuperSalePacksSetModel PacksSetModel { get; }
        public string Price { get; }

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
        public bool IsVisible {
            get { return _isVisible; }
            set {
                _isVisible = value;
                if (!_isVisible) {
                    IsBusy = false;
                }
                OnPropertyChanged();
            }
        }

        private void Pay(Action<IOffer> clicked) {
            IsBusy = true;
            clicked?.Invoke(Offer);
        }
    }
}
