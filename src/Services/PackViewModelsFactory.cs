/*
 * Builds each view model of the pack-sale window from the providers passed to its constructor. The
 * pack state, offer and enter-key view models share those injected providers. The discount view
 * model comes from the separate discount factory, and the waiting-key and survey view models get a
 * freshly made text provider on each call. The offer view model also takes the tunnel the tunnel
 * map holds at the moment it is built, so a tunnel change affects only view models created after
 * it.
 */
using System.Collections.Generic;
using Analytics;
using Monetization.Payments;
using Monetization.Services.DesignProviders;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;
using Monetization.ViewModels;

namespace Monetization.Services
{
    /// <summary>
    /// Builds the view models for the pack-sale window. Every call returns a new instance, so each
    /// caller attaches its own handlers.
    /// </summary>
    public class PackViewModelsFactory : IPackViewModelsFactory
    {
        /// <summary>
        /// Used only by CreateEnterKeyViewModel, together with _isReferralSystemEnabled.
        /// </summary>
        private readonly IKeyValidationTextProvider _keyValidationTextProvider;
        /// <summary>
        /// Shared by the pack state and offer view models, so both read their texts from one
        /// instance.
        /// </summary>
        private readonly IPackFormsTextProvider _packFormsTextProvider;
        /// <summary>
        /// Read only by the pack state view model.
        /// </summary>
        private readonly IOfferDesignProvider _offerDesignProvider;
        /// <summary>
        /// CreateDiscountOfferViewModel hands off to this, so this class never builds a discount
        /// view model itself.
        /// </summary>
        private readonly IDiscountOfferViewModelFactory _discountOfferViewModelFactory;
        private readonly IEnumerable<IOffer> _offers;
        private readonly IOfferFeatureProvider _offerFeatureProvider;
        /// <summary>
        /// The map is kept rather than its tunnel, so each offer view model gets the tunnel that is
        /// current when it is created.
        /// </summary>
        private readonly IOfferwallTunnelMap _offerwallTunnelMap;
        /// <summary>
        /// Fixed when the factory is built; every enter-key view model it makes gets the same
        /// value.
        /// </summary>
        private readonly bool _isReferralSystemEnabled;

        /// <summary>
        /// The analytics are taken for the callers' sake; none of the view models built here sends
        /// events.
        /// </summary>
        public PackViewModelsFactory(IKeyValidationTextProvider keyValidationTextProvider,
            IPackFormsTextProvider packFormsTextProvider,
            IOfferDesignProvider offerDesignProvider,
            IDiscountOfferViewModelFactory discountOfferViewModelFactory,
            IEnumerable<IOffer> offers,
            IAnalytics analytics,
            IOfferFeatureProvider offerFeatureProvider,
            IOfferwallTunnelMap offerwallTunnelMap,
            bool isReferralSystemEnabled)
        {
            _keyValidationTextProvider = keyValidationTextProvider;
            _packFormsTextProvider = packFormsTextProvider;
            _offerDesignProvider = offerDesignProvider;
            _discountOfferViewModelFactory = discountOfferViewModelFactory;
            _offers = offers;
            _offerFeatureProvider = offerFeatureProvider;
            _offerwallTunnelMap = offerwallTunnelMap;
            _isReferralSystemEnabled = isReferralSystemEnabled;
        }

        public IPackStateViewModel CreatePackContainerViewModel()
        {
            return new PackStateViewModel(_packFormsTextProvider, _offerDesignProvider);
        }

        public IOfferViewModel CreateOfferViewModel()
        {
            // The tunnel is read now, so the source set on the map before this call decides it.
            return new OfferViewModel(_offers, _packFormsTextProvider, _offerFeatureProvider, _offerwallTunnelMap.Tunnel);
        }

        /// <summary>
        /// Returns whatever the injected discount factory builds, with nothing added here.
        /// </summary>
        public IDiscountOfferViewModel CreateDiscountOfferViewModel()
        {
            return _discountOfferViewModelFactory.CreateDiscountOfferViewModel();
        }

        public IEnterKeyViewModel CreateEnterKeyViewModel()
        {
            return new EnterKeyViewModel(_keyValidationTextProvider, _isReferralSystemEnabled);
        }

        public IWaitingKeyViewModel CreateWaitingKeyViewModel()
        {
            // A new WaitingKeyTextProvider is made on each call rather than injected, so these
            // texts cannot be swapped through the constructor.
            return new WaitingKeyViewModel(new WaitingKeyTextProvider());
        }

        public ISurveyAfterOfferViewModel CreateSurveyAfterOfferViewModel()
        {
            // The survey text provider is also created here on each call rather than injected.
            return new SurveyAfterOfferViewModel(new SurveyAfterOfferTextProvider());
        }
    }
}
