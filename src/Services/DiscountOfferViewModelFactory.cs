/*
 * Builds discount offer view models from one offer and two text providers. All three are checked
 * for null at construction, so creating a view model cannot fail on a missing dependency. GetStub
 * returns DiscountOfferViewModelStubFactory instead, which needs none of these inputs.
 */
using System;
using Monetization.Payments;
using Monetization.Services.TextProviders;
using Monetization.ViewModels;

namespace Monetization.Services
{
    public class DiscountOfferViewModelFactory : IDiscountOfferViewModelFactory
    {
        private readonly IOffer _offer;
        private readonly IDiscountOfferTextProvider _discountOfferTextProvider;
        private readonly IPaymentsButtonTextProvider _paymentsButtonTextProvider;

        public DiscountOfferViewModelFactory(
            IOffer offer, 
            IDiscountOfferTextProvider discountOfferTextProvider,
            IPaymentsButtonTextProvider paymentsButtonTextProvider)
        {
            _offer = offer ?? throw new ArgumentNullException(nameof(offer));
            _discountOfferTextProvider = discountOfferTextProvider ?? throw new ArgumentNullException(nameof(discountOfferTextProvider));
            _paymentsButtonTextProvider = paymentsButtonTextProvider ?? throw new ArgumentNullException(nameof(paymentsButtonTextProvider));
        }

        public IDiscountOfferViewModel CreateDiscountOfferViewModel()
        {
            // Each call returns a new view model, but every one of them shares the same offer and
            // text providers.
            return new DiscountOfferViewModel(_offer, _discountOfferTextProvider, _paymentsButtonTextProvider);
        }

        public static IDiscountOfferViewModelFactory GetStub()
        {
            return new DiscountOfferViewModelStubFactory();
        }
    }
}
