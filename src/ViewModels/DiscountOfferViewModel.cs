using System;
using Monetization.Payments;
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels {
    /// <summary>
    /// Discount panel for one offer; its countdown runs to the end of the local day.
    /// </summary>
    public class DiscountOfferViewModel : SingleOfferViewModelBase, IDiscountOfferViewModel {
        public DiscountOfferViewModel(IOffer offer, IDiscountOfferTextProvider textProvider, IPaymentsButtonTextProvider paymentsButtonTextProvider)
            : base(offer, paymentsButtonTextProvider) {
            TextProvider = textProvider;
        }

        public IDiscountOfferTextProvider TextProvider { get; }
        public TimeSpan CountdownTime => DateTime.Today.AddDays(1) - DateTime.Now;

        /// <summary>
        /// Showing the panel also refreshes the countdown.
        /// </summary>
        public override bool IsVisible {
            get { return base.IsVisible; }
            set {
                base.IsVisible = value;
                OnPropertyChanged(nameof(CountdownTime));
            }
        }
    }
}
