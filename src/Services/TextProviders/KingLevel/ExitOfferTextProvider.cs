/*
 * Builds exit-offer texts that carry only a currency sign and no price. They are read once from
 * resources in the constructor and exposed as get-only properties. It fills three subheader
 * pieces, five features, a footer header and two button captions.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows;

using Monetization.Payments;
using Monetization.Resources;

namespace Monetization.Services.TextProviders.KingLevel
{
    public class ExitOfferTextProvider : IExitOfferTextProvider
    {
        public ExitOfferTextProvider(Currency currency)
        {
            // Copies the UI thread's UI culture onto the calling thread so culture-dependent
            // resource reads match the interface; this is skipped when Application.Current is
            // null.
            if (Application.Current != null)
            {
                Thread.CurrentThread.CurrentUICulture = Application.Current.Dispatcher.Thread.CurrentUICulture;
            }

            PurchaseHeader = Resources.Monetization.FVCMegaPackPurchaseHeader;
            OfferHeader = Resources.Monetization.ExitOfferHeader;
            OfferSubheaderPart1 = Resources.Monetization.ExitOfferSubheaderPart1;
            // The currency sign is the only format argument, at index 0; this text carries no
            // price.
            OfferSubheaderPart2 = string.Format(Resources.Monetization.ExitOfferSubheaderPart2, currency.ToCurrencySign());
            OfferSubheaderPart3 = Resources.Monetization.ExitOfferSubheaderPart3;
            // Five fixed entries, handed out as the same list object on every read.
            OfferFeatures = new List<string>
            {
                Resources.Monetization.ExitOfferSubheaderFeature1,
                Resources.Monetization.ExitOfferSubheaderFeature2,
                Resources.Monetization.ExitOfferSubheaderFeature3,
                Resources.Monetization.ExitOfferSubheaderFeature4,
                Resources.Monetization.ExitOfferSubheaderFeature5,
            };
            OfferFooterHeader = Resources.Monetization.ExitOfferFooterHeader;

            PayPalButtonText = Resources.Monetization.PayPalButtonText;
            PayWithCardButtonText = Resources.Monetization.BuyButtonText;
        }

#nullable disable

        public string PurchaseHeader { get; }

        public string OfferHeader { get; }

        public string OfferSubheaderPart1 { get; }

        public string OfferSubheaderPart2 { get; }

        public string OfferSubheaderPart3 { get; }

        /// <summary>
        /// Part4 and Part5 are never assigned in this class, so they always read null.
        /// </summary>
        public string OfferSubheaderPart4 { get; }

        public string OfferSubheaderPart5 { get; }

        public List<string> OfferFeatures { get; }

        public string OfferFooterHeader { get; }

        public string PayPalButtonText { get; }

        public string PayWithCardButtonText { get; }
    }
}
