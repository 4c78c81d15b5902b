using Monetization.Model;

namespace Monetization.Services.DesignProviders
{
    public class MegaPackEverywhereOfferDesignProvider : IOfferDesignProvider
    {
        /// <summary>
        /// Always returns the same design.
        /// </summary>
        public OfferDesign GetOfferDesign()
        {
            return OfferDesign.Everywhere;
        }
    }
}
