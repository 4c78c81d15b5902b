namespace Monetization.Payments
{
    public enum Currency
    {
        Usd,
        Euro
    }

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

    /// <summary>
    /// The pack an offer sells; MegaPackEveryhwere keeps the spelling the code uses.
    /// </summary>
    public enum PackType
    {
        DefaultLicense,
        Facebook,
        HDR,
        MegaPack,
        MegaPackEveryhwere,
        QuiClone,
        QuiTagger,
        ReverseShuttePro,
        SnapShot,
        SpiralMetal,
        SUB,
        WATERMARK
    }

    /// <summary>
    /// The product bought at checkout.
    /// </summary>
    public enum Products
    {
        MegaPackEverywhere,
        MegaPackEverywhereSaleDravoto2025,
        MegaPackEverywherePromoSaleDravoto2025,
        MegaPackEverywhereSaleFvcDravoto20XX,
        MegaPackEverywherePromoSaleFvcDravoto20XX,
        SuperSaleMegaPackS1WeekForFvC,
        SpecialOfferForMegaPackS1WeekForFvC,
        SpecialOfferForMegaPackS1WeekForFvC2022Offers,
        MegaPackModalOneWeekPayment,
        MegaPackModalOneWeekDiscountPayment,
        MegaPackModalOneWeekDiscountPayment2023Offers,
        MegaPackOneWeekTrial20240401,
        MegaPackSubscriptionModal,
        MegaPackModalCrossSellMonthlySubscriptionPayment,
        MegaPackModalMonthlySubscriptionPayment,
        MegaPackMonthlySubscription20240401,
        MegaPackSpecialOfferForMegaPackS1WeekForFvC,
        MegaPackExitOfferPayment,
        MegaPackExitOfferPayment2023Offers,
        MegaPackExitOffer20240401,
        MegaPackSalePayment,
        MegaPackSalePayment2022Offers,
        MegaPackSale2023Offers,
        MegaPackSale20240401,
        MegaPackPayment,
        MegaPackModalPayment,
        MegaPackModalCrossSellLifetimePayment,
        MegaPackLifetime20240401,
        MegaPackLifetime20241201,
        MegaPackModalCrossSellLifetime2025Payment,
        MegaPackModalLifetime2025Payment,
        MegaPackLifetime20242901
    }

    /// <summary>
    /// The way the user reached the offer; it picks the feature list shown.
    /// </summary>
    public enum OfferwallTunnel
    {
        Checkout,
        Dravoto,
        Banner,
        KingLevelForms
    }

    /// <summary>
    /// The place in the app from which the Mega Pack purchase form was opened.
    /// </summary>
    public enum MegaPackPurchaseFormSource
    {
        MainMenu,
        FullBlockMainMenuDiscountButton,
        Banner,
        Checkout,
        KingLevelForms
    }

    /// <summary>
    /// The place in the app from which the premium pack purchase form was opened.
    /// </summary>
    public enum FvdPremiumPackPurchaseFormSource
    {
    }
}
