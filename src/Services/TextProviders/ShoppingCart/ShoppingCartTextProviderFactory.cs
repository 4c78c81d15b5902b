/*
 * Hands out shopping cart text providers, creating a new provider instance on each property read.
 */
using Tests = SplitTesting.Tests;

namespace Monetization.Services.TextProviders.ShoppingCart
{
    public class ShoppingCartTextProviderFactory
    {
        public ShoppingCartOneWeekTrialTextProvider OneWeekTrial => new ShoppingCartOneWeekTrialTextProvider();

        public IShoppingCartAllFeaturesTextProvider AllFeatures
        {
            get
            {
                // The split test is checked on every read, so switching it changes which texts the
                // next access returns.
                if (Tests.Dravoto20XXOffers.Is2026OffersEnabled)
                {
                    return new ShoppingCartAllFeaturesDravoto2026TextProvider();
                }

                return new ShoppingCartAllFeaturesTextProvider();
            }
        }        
    }
}
