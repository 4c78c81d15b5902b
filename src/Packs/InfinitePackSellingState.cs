/*
 * The screens of the Infinite pack sale, from Initial to Completed.
 */
namespace Monetization.Packs
{
    public enum InfinitePackSellingState
    {
        Initial,
        Barrier,
        Offer,
        OpenPayPalUrl,
        OpenFastSpringUrl,
        EnterKey,
        EnterKeyInstalled,
        SuccessDialog,
        Completed
    }
}
