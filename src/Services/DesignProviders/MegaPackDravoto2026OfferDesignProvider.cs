using Monetization.Model;

namespace Monetization.Services.DesignProviders
{
    public class MegaPackDravoto2026OfferDesignProvider : IOfferDesignProvider
    {
        /// <summary>
        /// Always returns the same design.
        /// </summary>
        public OfferDesign GetOfferDesign()
        {
            return OfferDesign.Dravoto2026;
        }
    }
}
