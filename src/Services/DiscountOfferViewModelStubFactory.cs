/*
 * A factory that needs no offer or text and returns a new AlwaysInvisibleDiscountOfferViewModel on
 * every call.
 */
using Monetization.ViewModels;

namespace Monetization.Services
{
    internal class DiscountOfferViewModelStubFactory : IDiscountOfferViewModelFactory
    {
        public IDiscountOfferViewModel CreateDiscountOfferViewModel()
        {
            return new AlwaysInvisibleDiscountOfferViewModel();
        }
    }
}
