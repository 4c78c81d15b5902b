namespace Monetization.ViewModels
{
    /// <summary>
    /// How many price figures an offer shows.
    /// </summary>
    public enum OfferPricesViewType
    {
        /// <summary>
        /// Regular and Discounted
        /// </summary>
        TwoPrices,
        /// <summary>
        /// Regular / Discounted (Monthly basic, Lifetime premium), Discounted
        /// </summary>
        ThreePrices,
        /// <summary>
        /// Regular / Discounted (Monthly basic, Lifetime basic) / Discounted (Lifetime premium), Discounted
        /// </summary>
        FourPrices
    }
}
