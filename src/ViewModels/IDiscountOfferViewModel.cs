/*
 * Describes a single discounted offer screen: it adds the offered item, a text provider for its
 * wording and a countdown duration to the shared payment-button contract.
 */
using System;
using Common.ViewModels;
using Monetization.Payments;
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels
{
    public interface IDiscountOfferViewModel : IOfferViewModelBase
    {
        IOffer Offer { get; }
        IDiscountOfferTextProvider TextProvider { get; }
        TimeSpan CountdownTime { get; }
    }
}
