/*
 * Builds the texts for the king-level purchase form: a header, three subheader pieces, four
 * features and two button captions, all read from resources with nothing formatted in. Unlike the
 * exit-offer providers, it does not copy the UI thread's culture, so the texts resolve under
 * whatever UI culture the constructing thread has.
 */
using System.Collections.Generic;

using Monetization.Resources;

namespace Monetization.Services.TextProviders.KingLevel
{
    public class KingLevelFormsTextProvider : IKingLevelFormTextProvider
    {
        public KingLevelFormsTextProvider()
        {
            PurchaseHeader = Resources.Monetization.FVDInstallDravotoVideoDownloaderPremiumPack;
            KingPackHeader = Resources.Monetization.KingPackHeader;
            KingPackSubheaderPart1 = Resources.Monetization.FvdKingPackSubheaderPart1;
            KingPackSubheaderPart2 = Resources.Monetization.FvdKingPackSubheaderPart2;
            KingPackSubheaderPart3 = Resources.Monetization.FvdKingPackSubheaderPart3;

            // Four fixed entries. KingPackFeatures returns this same list object, so any change a
            // caller makes to it is seen by every later reader.
            KingPackFeatures = new List<string>
            {
                Resources.Monetization.FvdKingPackFeature1,
                Resources.Monetization.FvdKingPackFeature2,
                Resources.Monetization.FvdKingPackFeature3,
                Resources.Monetization.FvdKingPackFeature4
            };

            PayPalButtonText = Resources.Monetization.PayPalButtonText;
            PayWithCardButtonText = Resources.Monetization.BuyButtonText;
        }


#nullable disable

        public string PurchaseHeader { get; }

        public string KingPackHeader { get; }

        public string KingPackSubheaderPart1 { get; }

        public string KingPackSubheaderPart2 { get; }

        public string KingPackSubheaderPart3 { get; }

        public List<string> KingPackFeatures { get; }

        public string PayPalButtonText { get; }

        public string PayWithCardButtonText { get; }
    }
}
