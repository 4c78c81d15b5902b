/*
 * Declares the already-have-key screen texts: the eight members of IKeyValidationTextProvider,
 * repeated here rather than inherited, plus a title, an already-installed-on-this-PC notice, an
 * offer button and two renewal offer blocks.
 */
namespace Monetization.Services.TextProviders
{
    public interface IAlreadyHaveKeyTextProvider
    {
        string Title { get; }
        string KeyInstructionsText { get; }
        string ThankYouText { get; }
        string IllegalKeyText { get; }
        string HasAlreadyBeenActivatedText { get; }
        string HasAlreadyInstalledOnCurrentPcText { get; }
        string UnsuccessfulCaseHandlingInstructionsText { get; }
        string EnterKeyOrEmailText { get; }
        string KeyHasExpiredText { get; }
        string OkButtonText { get; }
        string GetDravoto2025ButtonText { get; }
        /// <summary>
        /// Renewal block 1 has a title and two lines.
        /// </summary>
        string RenewalKeyOfferBlock1Title { get; }
        string RenewalKeyOfferBlock1Line1 { get; }
        string RenewalKeyOfferBlock1Line2 { get; }
        string RenewalKeyOfferBlock2Title { get; }
        string RenewalKeyOfferBlock2Line1 { get; }
        string RenewalKeyOfferBlock2Line2 { get; }
        string RenewalKeyOfferBlock2Feature1 { get; }
        string RenewalKeyOfferBlock2Feature2 { get; }
        string RenewalKeyOfferBlock2Feature3 { get; }
        string RenewalKeyOfferBlock2Feature4 { get; }
        string RenewalKeyOfferBlock2Line3 { get; }
        string RenewalKeyOfferBlock2Line4Part1 { get; }
        string RenewalKeyOfferBlock2Line4Part2 { get; }
        string RenewalKeyOfferBlock2Line4Part3 { get; }
    }
}
