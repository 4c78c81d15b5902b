/*
 * Creates the view models for the super sale pack window from dependencies fixed at construction.
 * Every Create call returns a new instance. The same pack text provider goes to both the container
 * and the offer view model, so their texts come from one source.
 */
using Monetization.Payments;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackForms;
using Monetization.ViewModels;
using System.Globalization;
using Monetization.Model.FVC;

namespace Monetization.Services.SuperSale
{
    public class SuperSalePackViewModelsFactory : ISuperSalePackViewModelsFactory
    {
        private readonly IKeyValidationTextProvider _keyValidationTextProvider;
        private readonly IPackFormsTextProvider _packFormsTextProvider;
        private readonly IOffer _offer;
        private readonly IOfferCurrencyProvider _offerCurrencyProvider;
        private readonly SuperSalePacksSetModel _superSalePackSetModel;
        /// <summary>
        /// Passed only to the offer view model.
        /// </summary>
        private readonly CultureInfo _cultureInfo;
        /// <summary>
        /// Fixed at construction and passed to every enter-key view model, so a different value
        /// needs a new factory.
        /// </summary>
        private readonly bool _isReferralSystemEnabled;

        public SuperSalePackViewModelsFactory(IKeyValidationTextProvider keyValidationTextProvider,
            IPackFormsTextProvider packFormsTextProvider, 
            IOffer offer, 
            IOfferCurrencyProvider offerCurrencyProvider,
            SuperSalePacksSetModel superSalePackSetModel,
            CultureInfo cultureInfo,
            bool isReferralSystemEnabled
            )
        {
            _keyValidationTextProvider = keyValidationTextProvider;
            _packFormsTextProvider = packFormsTextProvider;
            _offer = offer;
            _offerCurrencyProvider = offerCurrencyProvider;
            _superSalePackSetModel = superSalePackSetModel;
            _cultureInfo = cultureInfo;
            _isReferralSystemEnabled = isReferralSystemEnabled;
        }

        public ISuperSalePackStateViewModel CreatePackContainerViewModel()
        {
            return new SuperSalePackStateViewModel(_packFormsTextProvider);
        }

        /// <summary>
        /// FvdSuperSalePackUiService calls this once at initialization and again for the
        /// installed-key view. Each call gets a separate instance.
        /// </summary>
        public IEnterKeyViewModel CreateEnterKeyViewModel()
        {
            return new EnterKeyViewModel(_keyValidationTextProvider, _isReferralSystemEnabled, false);
        }

        public ISingleOfferViewModel CreateOfferViewModel()
        {
            return new SuperSaleOfferViewModel(
                _offer,
                _offerCurrencyProvider,
                _packFormsTextProvider,
                _superSalePackSetModel,
                _cultureInfo);
        }

        
    }
}
