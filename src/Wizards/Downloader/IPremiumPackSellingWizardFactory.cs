/*
 * Builds a premium pack selling wizard tied to the purchase form source passed in.
 */
using Monetization.Payments;

namespace Monetization.Wizards.Downloader
{
    public interface IPremiumPackSellingWizardFactory
    {
        IPremiumPackSellingWizard CreateInstance(FvdPremiumPackPurchaseFormSource purchaseFormSource);
    }
}
