/*
 * Lists the checkout products in an enum with no explicit values, so each member's number is its
 * position.
 */
namespace Monetization.Payments
{
    /// <summary>
    /// The product bought at checkout.
    /// </summary>
    public enum Products
    {
        /// <summary>
        /// This member is 0 and each later one is one higher, so inserting or reordering members
        /// changes the numbers of every member after it.
        /// </summary>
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
        /// <summary>
        /// This member is 31; adding new members after it leaves every existing number unchanged.
        /// </summary>
        MegaPackLifetime20242901
    }
}
