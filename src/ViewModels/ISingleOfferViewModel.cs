/*
 * Narrows the offer-screen contract to one offer, exposed as Offer.
 */
using Monetization.Payments;

namespace Monetization.ViewModels
{
    public interface ISingleOfferViewModel : IOfferViewModelBase
    {
        IOffer Offer { get; }
    }
}
