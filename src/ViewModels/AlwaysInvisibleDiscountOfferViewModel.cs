/*
 * Implements IDiscountOfferViewModel entirely with fixed values, so a discount slot can be filled
 * without an offer or texts: events keep no handlers, commands do nothing and labels are empty.
 */
using System;
using System.Windows.Input;
using Common.Commands;
using Monetization.Payments;
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels {
    /// <summary>
    /// Stand-in for setups without a discount offer: it never becomes visible and its commands do
    /// nothing.
    /// </summary>
    public class AlwaysInvisibleDiscountOfferViewModel : ViewModelBase, IDiscountOfferViewModel {
        /// <summary>
        /// Empty add and remove accessors discard every subscriber, so subscribing never fails and
        /// no handler is ever called.
        /// </summary>
        public event Action<IOffer> OnPayPalButtonClicked { add { } remove { } }
        public event Action<IOffer> OnPayWithCardButtonClicked { add { } remove { } }
        public event Action<IOffer> OnPayWithCardFromPriceLabelClicked { add { } remove { } }
        public event Action OnAlreadyHaveKeyButtonClicked { add { } remove { } }

        /// <summary>
        /// Offer and TextProvider are null, so code reading them through the interface has to check
        /// before use.
        /// </summary>
        public IOffer Offer => null;
        public IDiscountOfferTextProvider TextProvider => null;
        /// <summary>
        /// The countdown is zero, unlike DiscountOfferViewModel, which counts down to the end of
        /// the local day.
        /// </summary>
        public TimeSpan CountdownTime => TimeSpan.Zero;

        public ICommand PayPalCommand { get; } = new DelegateCommand(() => { });
        public ICommand PayWithCardCommand { get; } = new DelegateCommand(() => { });
        public ICommand AlreadyHaveKeyCommand { get; } = new DelegateCommand(() => { });

        /// <summary>
        /// Reports two buttons even though both of their labels are empty.
        /// </summary>
        public PaymentButtonCountsVariants PaymentButtonCountsVariant => PaymentButtonCountsVariants.TwoButtons;
        public string PayPalButtonText => string.Empty;
        public string PayWithCardButtonText => string.Empty;
        /// <summary>
        /// IsBusy is the only settable value here that keeps what is set.
        /// </summary>
        public bool IsBusy { get; set; }

        /// <summary>
        /// Setting it has no effect; it always reads false.
        /// </summary>
        public bool IsVisible {
            get { return false; }
            set { }
        }
    }
}
