/*
 * Holds the texts shown while a key is entered and checked, all fixed at construction. One
 * constructor takes every message. The other takes only the success message and fills the rest
 * from shared resources, leaving the installed-on-this-PC message empty.
 */
using Common;

namespace Monetization.Services.TextProviders
{
    using Monetization.Resources;

    public class KeyValidationTextProvider : IKeyValidationTextProvider
    {
        public string KeyInstructionsText { get; }
        /// <summary>
        /// Unlike the already-have-key providers, no %PackName% substitution is done here; the text
        /// is returned exactly as it was passed in.
        /// </summary>
        public string ThankYouText { get; }
        public string IllegalKeyText { get; }
        public string HasAlreadyBeenActivatedText { get; }
        public string HasAlreadyInstalledOnCurrentPcText { get; }
        public string UnsuccessfulCaseHandlingInstructionsText { get; }
        public string EnterKeyOrEmailText { get; }
        public string KeyHasExpiredText { get; }
        public string OkButtonText { get; }
        public string GetDravoto2025ButtonText { get; }
        public string RenewalKeyOfferBlock1Title { get; }
        public string RenewalKeyOfferBlock1Line1 { get; }
        public string RenewalKeyOfferBlock1Line2 { get; }
        public string RenewalKeyOfferBlock2Title { get; }
        public string RenewalKeyOfferBlock2Line1 { get; }
        public string RenewalKeyOfferBlock2Line2 { get; }
        public string RenewalKeyOfferBlock2Feature1 { get; }
        public string RenewalKeyOfferBlock2Feature2 { get; }
        public string RenewalKeyOfferBlock2Feature3 { get; }
        public string RenewalKeyOfferBlock2Feature4 { get; }
        public string RenewalKeyOfferBlock2Line3 { get; }
        public string RenewalKeyOfferBlock2Line4Part1 { get; }
        public string RenewalKeyOfferBlock2Line4Part2 { get; }
        public string RenewalKeyOfferBlock2Line4Part3 { get; }

        /// <summary>
        /// Arguments are stored without checks, so null values pass straight through to whoever
        /// reads them.
        /// </summary>
        public KeyValidationTextProvider(string keyInstructionsText, string thankYouText, string illegalKeyText, string hasAlreadyBeenActivatedText, string hasAlreadyInstalledOnCurrentPcText, string unsuccessfulCaseHandlingInstructionsText, string enterKeyOrEmailText, string keyHasExpiredText, string okButtonText)
        {
            this.KeyInstructionsText = keyInstructionsText;
            this.ThankYouText = thankYouText;
            this.IllegalKeyText = illegalKeyText;
            this.HasAlreadyBeenActivatedText = hasAlreadyBeenActivatedText;
            this.HasAlreadyInstalledOnCurrentPcText = hasAlreadyInstalledOnCurrentPcText;
            this.UnsuccessfulCaseHandlingInstructionsText = unsuccessfulCaseHandlingInstructionsText;
            this.EnterKeyOrEmailText = enterKeyOrEmailText;
            this.KeyHasExpiredText = keyHasExpiredText;
            this.OkButtonText = okButtonText;
        }

        /// <summary>
        /// Chains to the full constructor. The argument order must match that parameter list: every
        /// parameter is a string, so a swap would still compile. Here the empty-key message goes to
        /// KeyInstructionsText, validKeyMessage goes to ThankYouText, and the OK label comes from
        /// DravotoCommon.BtnOk.
        /// </summary>
        public KeyValidationTextProvider(string validKeyMessage) : this(Monetization.EmptyKeyMessage, validKeyMessage, Monetization.IllegalKeyMessage, Monetization.AlreadyActivatedKeyMessage, string.Empty, Monetization.UnsuccessfulCaseHandlingInstructionsMessage, Monetization.EnterKeyOrEmailMessage, Monetization.KeyHasExpiredText, DravotoCommon.BtnOk) { }
    }
}
