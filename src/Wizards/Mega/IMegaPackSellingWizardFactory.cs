/*
 * Builds a mega pack selling wizard tied to the purchase form source passed in.
 */
using Monetization.Payments;

namespace Monetization.Wizards.Mega
{
    public interface IMegaPackSellingWizardFactory
    {
        IMegaPackSellingWizard CreateInstance(MegaPackPurchaseFormSource purchaseFormSource);
    }
}
