using System.Globalization;
using Monetization.Model.FVC;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Services.TextProviders.PackForms;

namespace Monetization.ViewModels {
    /// <summary>
    /// Super-sale panel for its one offer, with the price written in the culture it is given.
    /// </summary>
    public class SuperSaleOfferViewModel : SingleOfferViewModelBase {
        public SuperSaleOfferViewModel(IOffer offer, IOfferCurrencyProvider offerCurrencyProvider, IPackFormsTextProvider formsTextProvider, SuperSalePacksSetModel packsSetModel, CultureInfo cultureInfo)
            : base(offer, formsTextProvider) {
            PacksSetModel = packsSetModel;
            Price = offerCurrencyProvider.GetCurrency().ToCurrencySign() + offer.TotalPrice.ToString("N2", cultureInfo);
        }

        public SuperSalePacksSetModel PacksSetModel { get; }
        public string Price { get; }
    }
}
