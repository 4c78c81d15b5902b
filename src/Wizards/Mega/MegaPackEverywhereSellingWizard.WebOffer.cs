using Monetization.Payments;

namespace Monetization.Wizards.Mega
{
    public partial class MegaPackEverywhereSellingWizard
    {
        /// <summary>
        /// The web price page suits every purchase-form source except the main-menu discount
        /// button, which has its own discount checkout entry.
        /// </summary>
        private static bool IsSuitableSourceForWebOffer(MegaPackPurchaseFormSource source)
        {
            return source != MegaPackPurchaseFormSource.FullBlockMainMenuDiscountButton;
        }
    }
}
