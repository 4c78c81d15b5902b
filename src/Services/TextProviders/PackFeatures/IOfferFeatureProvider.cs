/*
 * Declares the feature list for an offer type, chosen together with the offerwall tunnel.
 */
using System.Collections.Generic;
using Monetization.Payments;

namespace Monetization.Services.TextProviders.PackFeatures
{
    public interface IOfferFeatureProvider
    {
        List<PackFeature> Provide(OfferType offerType, OfferwallTunnel offerwallTunnel);
    }
}
