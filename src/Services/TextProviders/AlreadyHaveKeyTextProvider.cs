/*
 * Holds the texts for the key entry and key validation dialog, serving both the already-have-key
 * and key-validation interfaces from one object. The constructor stores the caller's strings once.
 * Only the thank-you text is built on each read, by putting the current PackName into the stored
 * template. So PackName may be set after construction, as long as it is set before the thank-you
 * text is read.
 */
namespace Monetization.Services.TextProviders
{
    public class AlreadyHaveKeyTextProvider : IAlreadyHaveKeyTextProvider, IKeyValidationTextProvider
    {
        /// <summary>
        /// Raw template that may contain the %PackName% placeholder; kept private so callers only
        /// see the substituted form.
        /// </summary>
        private readonly string _thankYouText;

        public AlreadyHaveKeyTextProvider(string title, string keyInstructionsText, string thankYouText, string illegalKeyText, string hasAlreadyBeenActivatedText, string hasAlreadyInstalledOnCurrentPcText, string unsuccessfulCaseHandlingInstructionsText, string enterKeyOrEmailText, string keyHasExpiredText, string okButtonText)
        {
            this.Title = title;
            this.KeyInstructionsText = keyInstructionsText;
            this._thankYouText = thankYouText;
            this.IllegalKeyText = illegalKeyText;
            this.HasAlreadyBeenActivatedText = hasAlreadyBeenActivatedText;
            this.HasAlreadyInstalledOnCurrentPcText = hasAlreadyInstalledOnCurrentPcText;
            this.UnsuccessfulCaseHandlingInstructionsText = unsuccessfulCaseHandlingInstructionsText;
            this.EnterKeyOrEmailText = enterKeyOrEmailText;
            this.KeyHasExpiredText = keyHasExpiredText;
            this.OkButtonText = okButtonText;
        }

        /// <summary>
        /// Public setter: ThankYouText uses whatever value this holds at the moment it is read, not
        /// the value at construction.
        /// </summary>
        public string PackName { get; set; }
        public string Title { get; private set; }
        public string KeyInstructionsText { get; private set; }

        public string ThankYouText
        {
            // String.Replace swaps every %PackName% occurrence, and a template without the
            // placeholder comes back unchanged. A null PackName removes the placeholder, while a
            // null template throws here. Example: with PackName "Gold", "Thanks for %PackName%"
            // becomes "Thanks for Gold".
            get { return _thankYouText.Replace("%PackName%", PackName); }
        }

        public string IllegalKeyText { get; private set; }
        public string HasAlreadyBeenActivatedText { get; private set; }
        public string HasAlreadyInstalledOnCurrentPcText { get; private set;}
        public string UnsuccessfulCaseHandlingInstructionsText { get; private set; }
        public string EnterKeyOrEmailText { get; private set; }
        public string KeyHasExpiredText { get; private set; }
        public string OkButtonText { get; private set; }

        #region Renewal offer texts
        public string GetDravoto2025ButtonText { get; private set; }
        public string RenewalKeyOfferBlock1Title { get; private set; }
        public string RenewalKeyOfferBlock1Line1 { get; private set; }
        public string RenewalKeyOfferBlock1Line2 { get; private set; }
        public string RenewalKeyOfferBlock2Title { get; private set; }
        public string RenewalKeyOfferBlock2Line1 { get; private set; }
        public string RenewalKeyOfferBlock2Line2 { get; private set; }
        public string RenewalKeyOfferBlock2Feature1 { get; private set; }
        public string RenewalKeyOfferBlock2Feature2 { get; private set; }
        public string RenewalKeyOfferBlock2Feature3 { get; private set; }
        public string RenewalKeyOfferBlock2Feature4 { get; private set; }
        public string RenewalKeyOfferBlock2Line3 { get; private set; }
        public string RenewalKeyOfferBlock2Line4Part1 { get; private set; }
        public string RenewalKeyOfferBlock2Line4Part2 { get; private set; }
        public string RenewalKeyOfferBlock2Line4Part3 { get; private set; }
        #endregion Renewal offer texts
    }
}
