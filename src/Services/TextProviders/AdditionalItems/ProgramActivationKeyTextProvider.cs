/*
 * Supplies the shopping cart title and description for the program activation key item, read from
 * resources on each access.
 */
namespace Monetization.Services.TextProviders.AdditionalItems
{
    using Monetization.Resources;

    public class ProgramActivationKeyTextProvider : IAdditionalItemTextProvider
    {
        public string Title => Monetization.ProgramActivationKeyStripeShoppingCartTitle;
        public string Description => Monetization.ProgramActivationKeyStripeShoppingCartDescription;
    }
}
