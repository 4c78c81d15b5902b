/*
 * Builds the fixed texts for one exit-offer screen in the constructor. They are headings, five
 * subheader pieces, six feature lines and two button captions, all read once from the resource
 * strings. Only the fourth subheader piece is computed, from the price and currency passed in;
 * every property is get-only afterward.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;

using Monetization.Payments;
using Monetization.Resources;

namespace Monetization.Services.TextProviders.KingLevel
{
    public class ExitOfferDravoto2026TextProvider : IExitOfferTextProvider
    {
        public ExitOfferDravoto2026TextProvider(Currency currency, decimal price)
        {
            // Copies the UI thread's UI culture onto the calling thread before any text is read,
            // so resource lookups that follow the current UI culture match the interface language.
            // The change stays on the calling thread after construction. With no running
            // Application the thread keeps its own culture.
            if (Application.Current != null)
            {
                Thread.CurrentThread.CurrentUICulture = Application.Current.Dispatcher.Thread.CurrentUICulture;
            }

            PurchaseHeader = Resources.Monetization.ExitOfferDravotoWindowTitle;
            OfferHeader = Resources.Monetization.ExitOfferDravoto20XXHeader;
            OfferSubheaderPart1 = Resources.Monetization.ExitOfferDravoto20XXSubheaderPart1;
            OfferSubheaderPart2 = Resources.Monetization.ExitOfferDravoto20XXSubheaderPart2;
            OfferSubheaderPart3 = Resources.Monetization.ExitOfferDravoto20XXSubheaderPart3;
            // The price is argument 0 and the currency sign is argument 1 of the resource format.
            // Invariant formatting keeps a dot as decimal separator under any UI culture and keeps
            // the decimal's scale: 19.99m gives "19.99", 20.00m gives "20.00", 20m gives "20".
            OfferSubheaderPart4 = string.Format(Resources.Monetization.ExitOfferDravoto20XXSubheaderPart4, price.ToString(CultureInfo.InvariantCulture), currency.ToCurrencySign());
            OfferSubheaderPart5 = Resources.Monetization.ExitOfferDravoto20XXSubheaderPart5;

            OfferFooterHeader = Resources.Monetization.ExitOfferDravoto20XXFeaturesTitle;
            OfferFeatures = new List<string>
            {
                Resources.Monetization.ExitOfferDravoto20XXFeature1,
                Resources.Monetization.ExitOfferDravoto20XXFeature2,
                Resources.Monetization.ExitOfferDravoto20XXFeature3,
                Resources.Monetization.ExitOfferDravoto20XXFeature4,
                Resources.Monetization.ExitOfferDravoto20XXFeature5,
                Resources.Monetization.ExitOfferDravoto20XXFeature6,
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

        /// <summary>
        /// Six entries. The same list object is returned on every read, so a change a caller makes
        /// is seen by every reader of this instance.
        /// </summary>
        public List<string> OfferFeatures { get; }

        public string OfferFooterHeader { get; }

        public string PayPalButtonText { get; }

        public string PayWithCardButtonText { get; }
    }
}
