/*
 * Builds the fixed texts for an exit-offer screen from its own resource set in the constructor,
 * with the price and currency formatted into the fourth subheader piece. It has seven feature
 * lines, and OfferFeatureProvider shows the same seven texts, all highlighted, when the 2027
 * offers are enabled. Every property is get-only once the constructor returns.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;

using Monetization.Payments;
using Monetization.Resources;

namespace Monetization.Services.TextProviders.KingLevel
{
    public class ExitOfferDravoto2027TextProvider : IExitOfferTextProvider
    {
        public ExitOfferDravoto2027TextProvider(Currency currency, decimal price)
        {
            if (Application.Current != null)
            {
                // Aligns the calling thread's UI culture with the UI thread's before the resource
                // texts are read; the setting outlives the constructor. When no Application is
                // running, nothing is copied and the thread's current culture applies.
                Thread.CurrentThread.CurrentUICulture = Application.Current.Dispatcher.Thread.CurrentUICulture;
            }

            PurchaseHeader = Resources.Monetization.ExitOfferFvcDravotoWindowTitle;
            OfferHeader = Resources.Monetization.ExitOfferFvcDravoto20XXHeader;
            OfferSubheaderPart1 = Resources.Monetization.ExitOfferFvcDravoto20XXSubheaderPart1;
            OfferSubheaderPart2 = Resources.Monetization.ExitOfferFvcDravoto20XXSubheaderPart2;
            OfferSubheaderPart3 = Resources.Monetization.ExitOfferFvcDravoto20XXSubheaderPart3;
            // Argument 0 is the price and argument 1 the currency sign. Invariant culture means
            // 5.5m prints "5.5" even under a comma-decimal UI culture, and trailing zeros follow
            // the decimal's scale.
            OfferSubheaderPart4 = string.Format(Resources.Monetization.ExitOfferFvcDravoto20XXSubheaderPart4, price.ToString(CultureInfo.InvariantCulture), currency.ToCurrencySign());
            OfferSubheaderPart5 = Resources.Monetization.ExitOfferFvcDravoto20XXSubheaderPart5;

            OfferFooterHeader = Resources.Monetization.ExitOfferFvcDravoto20XXFeaturesTitle;
            // Seven entries, one more than the other offer-year provider. OfferFeatureProvider
            // lists these texts in the same order, so a change in wording or count here has to be
            // made there as well.
            OfferFeatures = new List<string>
            {
                Resources.Monetization.ExitOfferFvcDravoto20XXFeature1,
                Resources.Monetization.ExitOfferFvcDravoto20XXFeature2,
                Resources.Monetization.ExitOfferFvcDravoto20XXFeature3,
                Resources.Monetization.ExitOfferFvcDravoto20XXFeature4,
                Resources.Monetization.ExitOfferFvcDravoto20XXFeature5,
                Resources.Monetization.ExitOfferFvcDravoto20XXFeature6,
                Resources.Monetization.ExitOfferFvcDravoto20XXFeature7,
            };

            PayPalButtonText = Resources.Monetization.PayPalButtonText;
            PayWithCardButtonText = Resources.Monetization.BuyButtonText;
        }

#nullable disable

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
