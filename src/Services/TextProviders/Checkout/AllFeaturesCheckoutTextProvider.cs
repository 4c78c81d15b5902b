namespace Monetization.Services.TextProviders.Checkout
{
    /// <summary>
    /// Checkout texts for the offers that unlock every feature; read in the current UI language
    /// when built.
    /// </summary>
    public class AllFeaturesCheckoutTextProvider : CheckoutTextProviderBase
    {
        public AllFeaturesCheckoutTextProvider()
        {
            Title = Resources.Monetization.InappCheckoutAllProductFeaturesTitle;
            Description = Resources.Monetization.InappCheckoutSpecialOffer;
            CheckoutFooter = Resources.Monetization.InappCheckoutPromoDescription + '\n' + Resources.Monetization.InappCheckoutFinishOneTimeChargeDescription;
        }

        public override string Title { get; }

        public override string Description { get; }

        public override string CheckoutFooter { get; }
    }
}
