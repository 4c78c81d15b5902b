/*
 * Supplies the shopping cart title and description for the technical support item, read from
 * resources on each access.
 */
namespace Monetization.Services.TextProviders.AdditionalItems
{
    using Monetization.Resources;

    public class TechnicalSupportTextProvider : IAdditionalItemTextProvider
    {
        public string Title => Monetization.TechnicalSupportStripeShoppingCartTitle;
        public string Description => Monetization.TechnicalSupportStripeShoppingCartDescription;
    }
}
