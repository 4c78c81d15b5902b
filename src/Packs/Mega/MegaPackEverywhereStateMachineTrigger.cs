/*
 * Triggers of the Mega Pack Everywhere flow. The key triggers carry a string; the checkout clicks
 * and the StartFrom triggers carry an IOffer.
 */
namespace Monetization.Packs.Mega
{
    public enum MegaPackEverywhereStateMachineTrigger
    {
        OfferShow,
        WebOfferShow,
        EnterKeyInstalledShow,
        StartFromCheckout,
        StartFromDiscountCheckout,
        OfferPayPalButtonClicked,
        OfferFastSpringButtonClicked,
        OfferAlreadyHaveKeyClicked,
        CloseClicked,
        ContinueSurveyHandling,
        SurveyOkClicked,
        UrlOpened,
        EnterKeyTyping,
        EnterKeyAccept,
        EnterKeyGetKey,
        SuccessDialogShow,
        KeyAutoActivationShow,
        KeyRetrievedSuccessfully,
        KeyRetrievalFailed
    }
}
