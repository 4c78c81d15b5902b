/*
 * Fills the mega pack new design purchase form texts. It formats the first plan row with a fixed
 * number and uses BuyButtonText for card payment.
 */
using Monetization.Resources;

namespace Monetization.Services.TextProviders.PackForms
{
    public class MegaPackEverywhereNewDesignFormsTextProvider : PackFormsTextProviderBase
    {
        public MegaPackEverywhereNewDesignFormsTextProvider()
        {
            PurchaseHeader = Resources.Monetization.FVCMegaPackPurchaseHeader;
            PurchaseBodyTopText = Resources.Monetization.FVCUpgradeToKingLevel;
            // The integer 80 is passed as the only format argument, {0}; any higher placeholder in
            // the resource text would make string.Format throw.
            PurchaseBodyDescriptionText = string.Format(Resources.Monetization.FsAdvancedSubscriptionChoosePlanTextFirstRow, 80);
            PurchaseBodyAdditionalDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextSecondRow;
            PayPalButtonText = Resources.Monetization.PayPalButtonText;
            PayWithCardButtonText = Resources.Monetization.BuyButtonText;
            ExtraFeaturesTitle = Resources.Monetization.FVCMegaPackNewDesignExtraFeaturesTitle;
        }
    }
}
