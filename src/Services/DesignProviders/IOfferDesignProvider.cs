/*
 * Declares a source of offer designs; each of the three shown implementations returns one fixed
 * design.
 */
using Monetization.Model;

namespace Monetization.Services.DesignProviders
{
    public interface IOfferDesignProvider
    {
        OfferDesign GetOfferDesign();
    }
}
