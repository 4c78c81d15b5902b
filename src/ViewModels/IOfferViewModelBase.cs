/*
 * Shared base for offer screens: the view binds the payment and already-have-key commands, and
 * each payment event carries the chosen IOffer. Two card-payment events separate a payment started
 * from a price label from one started by the button. IsBusy can be set from outside. The button
 * texts and the variant describe the payment buttons.
 */
using System;
using System.Windows.Input;
using Common.ViewModels;
using Monetization.Model;
using Monetization.Payments;

namespace Monetization.ViewModels
{
    public interface IOfferViewModelBase : IViewModelWithVisibility
    {
        ICommand PayPalCommand { get; }
        ICommand PayWithCardCommand { get; }
        ICommand AlreadyHaveKeyCommand { get; }

        event Action<IOffer> OnPayPalButtonClicked;
        event Action<IOffer> OnPayWithCardButtonClicked;
        event Action<IOffer> OnPayWithCardFromPriceLabelClicked;
        event Action OnAlreadyHaveKeyButtonClicked;

        //bindable:
        bool IsBusy { get; set; }
        PaymentButtonCountsVariants PaymentButtonCountsVariant { get; }
        string PayPalButtonText { get; }
        string PayWithCardButtonText { get; }
    }
}
