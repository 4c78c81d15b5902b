/*
 * The kinds of offer, listed alphabetically. Members take their values by position, so inserting
 * one changes the number of every member after it.
 */
namespace Monetization.Payments
{
    public enum OfferType
    {
        Everywhere,
        FtoOffer,
        LimitedSubscriptionMonth,
        OneMonthSubscription,
        OneTimeLifetime,
        OneTimeLifetimeRiggedDemo,
        OneYear,
        ScreenRecorderOneYearLicense,
        ScreenRecorderUnlimitedLicense,
        SixMonthSubscription,
        SixWeekTrial,
        SpecialOffer,
        TrialUnlimitedSubscriptionMonthBlackFriday,
        TrialUnlimitedSubscriptionWeek,
        TrialUnlimitedSubscriptionWeekBlackFriday,
        UnlimitedLifetime,
        UnlimitedLifetimeBlackFriday,
        UnlimitedOneMonth,
        UnlimitedOneWeek,
        UnlimitedOneYear
    }
}
