/*
 * Extends the payment-button contract for a screen listing several offers. The view binds the
 * offer collection, the selected offer type, a pack-feature list with IsPackFeaturesVisible beside
 * it, and image paths for three sale themes.
 */
using System.Collections.Generic;
using Monetization.Model;
using Monetization.Payments;
using Monetization.Services.TextProviders.PackFeatures;

namespace Monetization.ViewModels
{
    public interface IOfferViewModel : IOfferViewModelBase
    {
        //bindable:
        IEnumerable<IOffer> Offers { get; }
        OfferType SelectedOfferType { get; set; }
        bool IsPackFeaturesVisible { get; }
        List<PackFeature> PackFeatures { get; }
        string MegaSaleImagePath { get; }
        string BlackFridayImagePath { get; }
        string CyberMondayImagePath { get; }
    }
}
