/*
 * Supplies the title and description for the download insurance item in the shopping cart, read
 * from resources on each access.
 */
namespace Monetization.Services.TextProviders.AdditionalItems
{
    using Monetization.Resources;

    public class DownloadInsuranceServiceTextProvider : IAdditionalItemTextProvider
    {
        public string Title => Monetization.DownloadInsuranceServiceStripeShoppingCartTitle;
        public string Description => Monetization.DownloadInsuranceServiceStripeShoppingCartDescription;
    }
}
