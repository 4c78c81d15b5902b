/*
 * States of the Mega Pack Everywhere sale. Each FromDiscount checkout state is a separate state
 * from its plain checkout counterpart.
 */
namespace Monetization.Packs.Mega
{
    public enum MegaPackEverywhereSellingState
    {
        Initial,
        Offer,
        WebOffer,
        Survey,
        DiscountOffer,
        OpenPayPalUrl,
        OpenFastSpringUrl,
        OpenPayPalUrlFromDiscount,
        OpenFastSpringUrlFromDiscount,
        EnterKey,
        EnterKeyTyping,
        WaitingForKey,
        EnterReceivedKey,
        EnterKeyInstalled,
        SuccessDialog,
        Completed
    }
}
