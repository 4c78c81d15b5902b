/*
 * Supplies the texts for the already-have-key and key validation screens through both interfaces
 * at once. The caller passes in most texts. The buy button and renewal offer texts are read from
 * Resources.Monetization once, in the constructor, and then never change. Only the thank-you text
 * is built on each read, from a template and the settable PackName.
 */
using Monetization.Resources;
using System.Globalization;

namespace Monetization.Services.TextProviders
{
    public class AlreadyHaveKeyTextProviderDravoto2026 : IAlreadyHaveKeyTextProvider, IKeyValidationTextProvider
    {
        /// <summary>
        /// Template for ThankYouText. It is kept separate because the pack name is filled in on
        /// each read.
        /// </summary>
        private readonly string _thankYouText;
        public AlreadyHaveKeyTextProviderDravoto2026(
            string title,
            string keyInstructionsText,
            string thankYouText,
            string illegalKeyText,
            string hasAlreadyBeenActivatedText,
            string hasAlreadyInstalledOnCurrentPcText,
            string unsuccessfulCaseHandlingInstructionsText,
            string enterKeyOrEmailText,
            string keyHasExpiredText,
            string okButtonText,
            decimal discountOfferTotalPrice,
            string currency
            )
        {
            Title = title;
            KeyInstructionsText = keyInstructionsText;
            _thankYouText = thankYouText;
            IllegalKeyText = illegalKeyText;
            HasAlreadyBeenActivatedText = hasAlreadyBeenActivatedText;
            HasAlreadyInstalledOnCurrentPcText = hasAlreadyInstalledOnCurrentPcText;
            UnsuccessfulCaseHandlingInstructionsText = unsuccessfulCaseHandlingInstructionsText;
            EnterKeyOrEmailText = enterKeyOrEmailText;
            KeyHasExpiredText = keyHasExpiredText;
            OkButtonText = okButtonText;
            // Read once from the resources, like the renewal texts below.
            GetDravoto2025ButtonText = Resources.Monetization.BuyButtonTextDravoto20XX;
            // renewal block1
            RenewalKeyOfferBlock1Title = Resources.Monetization.RenewalKeyOfferBlock1Title;
            RenewalKeyOfferBlock1Line1 = Resources.Monetization.RenewalKeyOfferBlock1Line1;
            RenewalKeyOfferBlock1Line2 = Resources.Monetization.RenewalKeyOfferBlock1Line2;
            // renewal block2
            RenewalKeyOfferBlock2Title = Resources.Monetization.RenewalKeyOfferBlock2Title;
            RenewalKeyOfferBlock2Line1 = Resources.Monetization.RenewalKeyOfferBlock2Line1;
            RenewalKeyOfferBlock2Line2 = Resources.Monetization.RenewalKeyOfferBlock2Line2;

            RenewalKeyOfferBlock2Feature1 = Resources.Monetization.RenewalKeyOfferBlock2Feature1;
            RenewalKeyOfferBlock2Feature2 = Resources.Monetization.RenewalKeyOfferBlock2Feature2;
            RenewalKeyOfferBlock2Feature3 = Resources.Monetization.RenewalKeyOfferBlock2Feature3;

            RenewalKeyOfferBlock2Line3 = Resources.Monetization.RenewalKeyOfferBlock2Line3;
            RenewalKeyOfferBlock2Line4Part1 = Resources.Monetization.RenewalKeyOfferBlock2Line4Part1;
            RenewalKeyOfferBlock2Line4Part2 = Resources.Monetization.RenewalKeyOfferBlock2Line4Part2;
            // The price is written with the invariant culture into placeholder 0 and the currency
            // into placeholder 1. For example, 19.90m gives 19.90 whatever the UI culture, so a
            // comma decimal separator never appears.
            RenewalKeyOfferBlock2Line4Part3 = string.Format(Resources.Monetization.RenewalKeyOfferBlock2Line4Part3, discountOfferTotalPrice.ToString(CultureInfo.InvariantCulture), currency);


        }

        /// <summary>
        /// Can be set after construction; ThankYouText uses the new value on its next read.
        /// </summary>
        public string PackName { get; set; }

        public string Title { get; }
        public string KeyInstructionsText { get; }
        public string ThankYouText
        {
            get
            {
                // For example, the template Thanks for %PackName% with PackName Pro gives Thanks
                // for Pro. A null PackName removes the marker, and a template without the marker
                // comes back unchanged.
                return _thankYouText.Replace("%PackName%", PackName);
            }
        }
        public string IllegalKeyText { get; }
        public string HasAlreadyBeenActivatedText { get; }
        public string HasAlreadyInstalledOnCurrentPcText { get; }
        public string UnsuccessfulCaseHandlingInstructionsText { get; }
        public string EnterKeyOrEmailText { get; }
        public string KeyHasExpiredText { get; }
        public string OkButtonText { get; }
        public string GetDravoto2025ButtonText { get; }

        
        /// <summary>
        /// The renewal texts are get-only and fixed once the constructor has run.
        /// </summary>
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
    }
}
