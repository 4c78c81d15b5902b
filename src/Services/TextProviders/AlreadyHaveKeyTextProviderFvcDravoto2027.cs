/*
 * Holds the key entry and validation texts like the plain already-have-key provider, and also
 * fills the renewal offer block texts from resources. The caller supplies the dialog messages,
 * while this class picks the renewal block texts itself. Several of those lines are set to empty
 * strings, and one line has the discount price and currency formatted into it once, at
 * construction. Only ThankYouText stays live, reading PackName again on every access.
 */
using System.Globalization;

namespace Monetization.Services.TextProviders
{
    using Monetization.Resources;

    public class AlreadyHaveKeyTextProviderFvcDravoto2027 : IAlreadyHaveKeyTextProvider, IKeyValidationTextProvider
    {

        /// <summary>
        /// Template kept raw so %PackName% can be filled in when ThankYouText is read.
        /// </summary>
        private readonly string _thankYouText;
        public AlreadyHaveKeyTextProviderFvcDravoto2027(string title, string keyInstructionsText, string thankYouText, string illegalKeyText, string hasAlreadyBeenActivatedText, string hasAlreadyInstalledOnCurrentPcText, string unsuccessfulCaseHandlingInstructionsText, string enterKeyOrEmailText, string keyHasExpiredText, string okButtonText, decimal discountOfferTotalPrice, string currency)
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

            // The renewal texts below come from resources, not from constructor arguments, so
            // every instance gets the same strings apart from the price line.
            this.GetDravoto2025ButtonText = Monetization.BuyButtonTextFvcDravoto20XX;
            // Block 1's title and second line, and block 2's second line, are set to empty strings
            // rather than left null.
            this.RenewalKeyOfferBlock1Title = string.Empty;
            this.RenewalKeyOfferBlock1Line1 = Monetization.RenewalKeyFvcOfferBlock1Line1;
            this.RenewalKeyOfferBlock1Line2 = string.Empty;
            this.RenewalKeyOfferBlock2Title = Monetization.RenewalKeyFvcOfferBlock2Title;
            this.RenewalKeyOfferBlock2Line1 = Monetization.RenewalKeyFvcOfferBlock2Line1;
            this.RenewalKeyOfferBlock2Line2 = string.Empty;
            this.RenewalKeyOfferBlock2Feature1 = Monetization.RenewalKeyFvcOfferBlock2Feature1;
            this.RenewalKeyOfferBlock2Feature2 = Monetization.RenewalKeyFvcOfferBlock2Feature2;
            this.RenewalKeyOfferBlock2Feature3 = Monetization.RenewalKeyFvcOfferBlock2Feature3;
            this.RenewalKeyOfferBlock2Feature4 = Monetization.RenewalKeyFvcOfferBlock2Feature4;
            this.RenewalKeyOfferBlock2Line3 = Monetization.RenewalKeyFvcOfferBlock2Line3;
            this.RenewalKeyOfferBlock2Line4Part1 = Monetization.RenewalKeyFvcOfferBlock2Line4Part1;
            // The price is rendered with the invariant culture, so 1299.5m becomes "1299.5" with a
            // dot whatever the user's locale, and the decimal keeps its scale: 29.90m gives
            // "29.90". The price string and the currency are the format arguments. The text is
            // fixed here and does not follow later price changes.
            this.RenewalKeyOfferBlock2Line4Part2 = string.Format(Monetization.RenewalKeyFvcOfferBlock2Line4Part2, discountOfferTotalPrice.ToString(CultureInfo.InvariantCulture), currency);
            this.RenewalKeyOfferBlock2Line4Part3 = Monetization.RenewalKeyFvcOfferBlock2Line4Part3;
        }
        /// <summary>
        /// Settable after construction; ThankYouText picks up the current value on each read.
        /// </summary>
        public string PackName { get; set; }
        public string Title { get; private set; }
        public string KeyInstructionsText { get; private set; }

        public string ThankYouText
        {
            // Every %PackName% is replaced, and a null PackName removes the placeholder. The text
            // is computed per read, so there is no cached value to refresh.
            get { return _thankYouText.Replace("%PackName%", PackName); }
        }

        public string IllegalKeyText { get; private set; }
        public string HasAlreadyBeenActivatedText { get; private set; }
        public string HasAlreadyInstalledOnCurrentPcText { get; private set; }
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
