/*
 * Picks the heading for the in-app mega pack purchase screen. Without an offer the generic heading
 * is used. With an offer, its product is mapped to a heading for its kind of purchase, and any
 * product not listed falls back to that same generic heading. The title is fixed at construction.
 */
using Monetization.Payments;
namespace Monetization.Services.TextProviders.InApp
{
    public class MegaPackTitleTextProvider : IInAppPaymentTextProvider
    {
        public MegaPackTitleTextProvider()
        {
            this.Title = Resources.Monetization.FVCMegaPackPurchaseHeader;
        }

        public MegaPackTitleTextProvider(IOffer offer)
        {
            // The offer must not be null, because reading its Product throws otherwise.
            Title = GetTitleByProduct(offer);
        }

        private static string GetTitleByProduct(IOffer offer)
        {
            // Several products share one heading through stacked cases. A product added to
            // Products gets the generic heading until a case is added here. Example:
            // MegaPackSale20240401 maps to the discount heading.
            switch (offer.Product)
            {
                case Products.SuperSaleMegaPackS1WeekForFvC:
                case Products.SpecialOfferForMegaPackS1WeekForFvC:
                case Products.SpecialOfferForMegaPackS1WeekForFvC2022Offers:
                case Products.MegaPackModalOneWeekPayment:
                case Products.MegaPackModalOneWeekDiscountPayment:
                case Products.MegaPackModalOneWeekDiscountPayment2023Offers:
                case Products.MegaPackOneWeekTrial20240401: return Resources.Monetization.MegaPackOneweekTrialPurchaseHeader;
                case Products.MegaPackSubscriptionModal:
                case Products.MegaPackModalCrossSellMonthlySubscriptionPayment:
                case Products.MegaPackModalMonthlySubscriptionPayment:
                case Products.MegaPackMonthlySubscription20240401: return Resources.Monetization.MegaPackMonthlySubscriptionPurchaseHeader;
                case Products.MegaPackSpecialOfferForMegaPackS1WeekForFvC: 
                case Products.MegaPackExitOfferPayment: 
                case Products.MegaPackExitOfferPayment2023Offers:
                case Products.MegaPackExitOffer20240401: return Resources.Monetization.MegaPackExitOfferPurchaseHeader;
                case Products.MegaPackSalePayment: 
                case Products.MegaPackSalePayment2022Offers: 
                case Products.MegaPackSale2023Offers: 
                case Products.MegaPackSale20240401: return Resources.Monetization.MegaPackDiscountPurchaseHeader;
                case Products.MegaPackPayment: 
                case Products.MegaPackModalPayment: 
                case Products.MegaPackModalCrossSellLifetimePayment: 
                case Products.MegaPackLifetime20240401: return Resources.Monetization.MegaPackLifetimePurchaseHeader;
                // This product has its own heading, separate from the lifetime products grouped
                // above and below it.
                case Products.MegaPackLifetime20241201: return Resources.Monetization.MegaPackLifetimePurchaseHeaderDravoto20XX;
                case Products.MegaPackModalCrossSellLifetime2025Payment: 
                case Products.MegaPackModalLifetime2025Payment: 
                case Products.MegaPackLifetime20242901: return Resources.Monetization.MegaPackLifetimePurchaseHeaderDravoto2027Fvc;
                // Same heading as the parameterless constructor, so both ways of building this
                // provider end on the same fallback.
                default: return Resources.Monetization.FVCMegaPackPurchaseHeader;
            }
        }
        
        public string Title { get; }
    }
}
