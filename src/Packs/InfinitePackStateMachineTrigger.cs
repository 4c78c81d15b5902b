/*
 * Triggers of the Infinite pack flow. The three key triggers carry a string, and the two checkout
 * clicks carry an IOffer.
 */
namespace Monetization.Packs
{
    public enum InfinitePackStateMachineTrigger
    {
        BarrierShow,
        OfferShow,
        EnterKeyInstalledShow,
        OfferPayPalButtonClicked,
        OfferFastSpringButtonClicked,
        OfferAlreadyHaveKeyClicked,
        UrlOpened,
        EnterKeyKeyChanged,
        EnterKeyAccept,
        EnterKeyGetKey,
        SuccessDialogShow,
        CloseClicked
    }
}
