/*
 * Holds one shared checkout text provider per plan, created once when the class is first used; the
 * month, lifetime and business plans each get their own all-features instance.
 */
namespace Monetization.Services.TextProviders.Checkout
{
    public static class CheckoutTextProvider
    {
        public static ICheckoutTextProvider OneWeekTrial { get; } = new OneWeekTrialTextProvider();

        public static ICheckoutTextProvider MonthSubscription { get; } = new AllFeaturesCheckoutTextProvider();

        public static ICheckoutTextProvider Lifetime { get; } = new AllFeaturesCheckoutTextProvider();

        public static ICheckoutTextProvider Business { get; } = new AllFeaturesCheckoutTextProvider();
    }
}
