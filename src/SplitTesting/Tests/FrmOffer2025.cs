/*
 * Switches on an alternative 2025 offer set and supplies its texts and design. A static gate
 * combines a build toggle with a strategy delegate that the host installs through
 * SetupOfferStrategy. Until the host installs one, the default delegate returns Regular, so the
 * gate stays off. The text providers read localized resource strings and format prices with the
 * invariant culture. The key dialog provider also keeps a settable PackName that is put into its
 * thank-you text on every read, and the design provider returns one fixed design.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Monetization.Model;
using Monetization.Payments;
using Toggling;

namespace SplitTesting.Tests
{
    public static class Dravoto2025Offers
    {
        /// <summary>
        /// Holds the moment of static initialization until SetupOfferStrategy supplies the recorded
        /// first start date.
        /// </summary>
        public static DateTime FirstLaunchTime { get; private set; } = DateTime.Now;

        /// <summary>
        /// The default keeps IsEnabled false even when the build toggle is on.
        /// </summary>
        private static Func<OfferStrategy> getOfferStrategy = () => OfferStrategy.Regular;
        /// <summary>
        /// Stores the delegate without calling it, so IsEnabled asks it afresh on every check and
        /// follows a strategy that changes at runtime.
        /// </summary>
        public static void SetupOfferStrategy(Func<OfferStrategy> getValue, DateTime firstStartDate)
        {
            getOfferStrategy = getValue;
            FirstLaunchTime = firstStartDate;
        }

        /// <summary>
        /// The toggle is checked first, and &amp;&amp; short-circuits, so the delegate runs only
        /// when the toggle is on. For example, toggle on with the delegate returning Regular gives
        /// false.
        /// </summary>
        public static bool IsEnabled => Configuration.IsEnabled<FoundlingBuildConfigToggle>() && getOfferStrategy() == OfferStrategy.Frm2025;
    }
}

namespace Monetization.Services.TextProviders
{
    /// <summary>
    /// Serves both key dialog interfaces from one instance. Dialog texts come from the caller,
    /// while the button and renewal-offer texts come from resources.
    /// </summary>
    public class AlreadyHaveKeyTextProviderDravoto2025 : IAlreadyHaveKeyTextProvider, IKeyValidationTextProvider
    {
        /// <summary>
        /// Keeps the raw text with its %PackName% placeholder so that a PackName set after
        /// construction still shows up.
        /// </summary>
        private readonly string _thankYouText;
        public AlreadyHaveKeyTextProviderDravoto2025(string title, string keyInstructionsText, string thankYouText, string illegalKeyText, string hasAlreadyBeenActivatedText, string hasAlreadyInstalledOnCurrentPcText, string unsuccessfulCaseHandlingInstructionsText, string enterKeyOrEmailText, string keyHasExpiredText, string okButtonText, decimal discountOfferTotalPrice, string currency)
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

            // Resource strings are read once here, so the UI culture at construction fixes their
            // language for the life of the instance.
            GetDravoto2025ButtonText = Monetization.Resources.Monetization.BuyButtonTextDravoto2025;

            RenewalKeyOfferBlock1Title = Monetization.Resources.Monetization.RenewalKeyOfferBlock1Title;
            RenewalKeyOfferBlock1Line1 = Monetization.Resources.Monetization.RenewalKeyOfferBlock1Line1;
            RenewalKeyOfferBlock1Line2 = Monetization.Resources.Monetization.RenewalKeyOfferBlock1Line2;
            RenewalKeyOfferBlock2Title = Monetization.Resources.Monetization.RenewalKeyOfferBlock2Title;
            RenewalKeyOfferBlock2Line1 = Monetization.Resources.Monetization.RenewalKeyOfferBlock2Line1;
            RenewalKeyOfferBlock2Line2 = Monetization.Resources.Monetization.RenewalKeyOfferBlock2Line2;
            RenewalKeyOfferBlock2Feature1 = Monetization.Resources.Monetization.RenewalKeyOfferBlock2Feature1;
            RenewalKeyOfferBlock2Feature2 = Monetization.Resources.Monetization.RenewalKeyOfferBlock2Feature2;
            RenewalKeyOfferBlock2Feature3 = Monetization.Resources.Monetization.RenewalKeyOfferBlock2Feature3;
            RenewalKeyOfferBlock2Line3 = Monetization.Resources.Monetization.RenewalKeyOfferBlock2Line3;
            RenewalKeyOfferBlock2Line4Part1 = Monetization.Resources.Monetization.RenewalKeyOfferBlock2Line4Part1;
            RenewalKeyOfferBlock2Line4Part2 = Monetization.Resources.Monetization.RenewalKeyOfferBlock2Line4Part2;
            // Invariant formatting keeps the decimal point a dot whatever the thread culture, and
            // it keeps the decimal's scale. For example, 20.00m with "EUR" passes "20.00" as
            // argument 0 and "EUR" as argument 1.
            RenewalKeyOfferBlock2Line4Part3 = string.Format(Monetization.Resources.Monetization.RenewalKeyOfferBlock2Line4Part3, discountOfferTotalPrice.ToString(CultureInfo.InvariantCulture), currency);
        }

        /// <summary>
        /// Can change after construction, and ThankYouText picks up the current value on each read.
        /// </summary>
        public string PackName { get; set; }
        public string Title { get; }
        public string KeyInstructionsText { get; }
        /// <summary>
        /// Replaces every occurrence of the placeholder. A null PackName makes String.Replace
        /// remove the placeholder rather than insert text.
        /// </summary>
        public string ThankYouText => _thankYouText.Replace("%PackName%", PackName);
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
        public string RenewalKeyOfferBlock2Line3 { get; }
        public string RenewalKeyOfferBlock2Line4Part1 { get; }
        public string RenewalKeyOfferBlock2Line4Part2 { get; }
        public string RenewalKeyOfferBlock2Line4Part3 { get; }
    }
}

namespace Monetization.Services.TextProviders.ShoppingCart
{
    /// <summary>
    /// Both properties are expression-bodied, so the special offer text is looked up in resources
    /// on every access and follows the current UI culture.
    /// </summary>
    public class ShoppingCartAllFeaturesDravoto2025TextProvider : IShoppingCartAllFeaturesTextProvider
    {
        /// <summary>
        /// Returns an empty string rather than null for the title.
        /// </summary>
        public string InAppCheckoutAllProductFeaturesTitle => string.Empty;
        public string InAppCheckoutSpecialOffer => Monetization.Resources.Monetization.InAppCheckoutSpecialOfferDravoto2025;
    }
}

namespace Monetization.Services.TextProviders.KingLevel
{
    public class ExitOfferDravoto2025TextProvider : IExitOfferTextProvider
    {
        public ExitOfferDravoto2025TextProvider(Currency currency, decimal price)
        {
            // Without a WPF Application, as in a non-UI host, the copy is skipped and the
            // constructing thread keeps its own culture. When the copy happens, it stays on the
            // calling thread after the constructor returns.
            if (System.Windows.Application.Current != null)
            {
                // Use the UI thread's culture so the texts come from the current localization.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Windows.Application.Current.Dispatcher.Thread.CurrentUICulture;
            }
            PurchaseHeader = Monetization.Resources.Monetization.ExitOfferDravotoWindowTitle;
            OfferHeader = Monetization.Resources.Monetization.ExitOfferDravoto2025Header;
            OfferSubheaderPart1 = Monetization.Resources.Monetization.ExitOfferDravoto2025SubheaderPart1;
            OfferSubheaderPart2 = Monetization.Resources.Monetization.ExitOfferDravoto2025SubheaderPart2;
            OfferSubheaderPart3 = Monetization.Resources.Monetization.ExitOfferDravoto2025SubheaderPart3;
            // Price is formatted invariantly as argument 0. The currency is passed through
            // ToCurrencySign, unlike the key dialog provider, which takes a ready currency string.
            OfferSubheaderPart4 = string.Format(Monetization.Resources.Monetization.ExitOfferDravoto2025SubheaderPart4, price.ToString(CultureInfo.InvariantCulture), currency.ToCurrencySign());
            OfferSubheaderPart5 = Monetization.Resources.Monetization.ExitOfferDravoto2025SubheaderPart5;

            OfferFooterHeader = Monetization.Resources.Monetization.ExitOfferDravoto2025FeaturesTitle;
            // Six feature lines in fixed order. The property returns this same list instance, so
            // changes a caller makes are seen by every reader.
            OfferFeatures = new List<string> {
                Monetization.Resources.Monetization.ExitOfferDravoto2025Feature1,
                Monetization.Resources.Monetization.ExitOfferDravoto2025Feature2,
                Monetization.Resources.Monetization.ExitOfferDravoto2025Feature3,
                Monetization.Resources.Monetization.ExitOfferDravoto2025Feature4,
                Monetization.Resources.Monetization.ExitOfferDravoto2025Feature5,
                Monetization.Resources.Monetization.ExitOfferDravoto2025Feature6
                };

            PayPalButtonText = Monetization.Resources.Monetization.PayPalButtonText;
            // The card button reuses the general buy text, while PayPal has its own resource.
            PayWithCardButtonText = Monetization.Resources.Monetization.BuyButtonText;
        }

        public string PurchaseHeader { get; }
        public string OfferHeader { get; }
        public string OfferSubheaderPart1 { get; }
        public string OfferSubheaderPart2 { get; }
        public string OfferSubheaderPart3 { get; }
        public string OfferSubheaderPart4 { get; }
        public string OfferSubheaderPart5 { get; }
        public List<string> OfferFeatures { get; }
        public string OfferFooterHeader { get; }
        public string PayPalButtonText { get; }
        public string PayWithCardButtonText { get; }
    }
}

namespace Monetization.Services.DesignProviders
{
    public class MegaPackDravoto2025OfferDesignProvider : IOfferDesignProvider
    {
        /// <summary>
        /// Returns the same design on every call, with no dependence on state or arguments.
        /// </summary>
        public OfferDesign GetOfferDesign() 
        {
            return OfferDesign.Dravoto2025; 
        }
    }
}
