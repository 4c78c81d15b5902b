/*
 * Holds every text slot a pack purchase form reads, with public getters and protected setters, so
 * values are assigned only from inside the class hierarchy. Property initializers run before any
 * subclass constructor body, so a subclass overrides a default just by assigning the property. The
 * slots without initializers (the header, top text, plan rows, button texts, ExtraFeaturesTitle
 * and the three OfferMegaPackDravoto2025 parts) stay null unless a subclass sets them.
 */
using System;
using System.Collections.Generic;

namespace Monetization.Services.TextProviders.PackForms
{
    /// <summary>
    /// Implements both IPackFormsTextProvider and IPaymentsButtonTextProvider, so the same instance
    /// can be handed to code expecting either interface.
    /// </summary>
    public abstract class PackFormsTextProviderBase : IPackFormsTextProvider, IPaymentsButtonTextProvider
    {
        public string PayPalButtonText { get; protected set; }
        public string PayWithCardButtonText { get; protected set; }
        public string PurchaseHeader { get; protected set; }
        public string PurchaseBodyTopText { get; protected set; }
        public string PurchaseBodyDescriptionText { get; protected set; }
        public string PurchaseBodyAdditionalDescriptionText { get; protected set; }
        /// <summary>
        /// Of these description defaults, only MegaPackEverywhereTrialFormsTextProvider replaces
        /// the month, week and unlimited texts, and the Dravoto providers replace the unlimited
        /// additional text. None of the providers here replaces the subscription additional text or
        /// the one-year text.
        /// </summary>
        public string AdditionalDescriptionTextForSubscriptionOffer { get; protected set; } = Resources.Monetization.AdditionalDescriptionTextForSubscriptionOffer;
        public string AdditionalDescriptionTextForUnlimitedOffer { get; protected set; } = Resources.Monetization.AdditionalDescriptionTextForUnlimitedOffer;
        public string DescriptionTextForMonthSubscriptionOffer { get; protected set; } = Resources.Monetization.DescriptionTextForMonthSubscriptionOffer;
        public string DescriptionTextForWeekSubscriptionOffer { get; protected set; } = Resources.Monetization.DescriptionTextForWeekSubscriptionOffer;
        public string DescriptionTextForOneYearOffer { get; protected set; } = Resources.Monetization.MegaPackOfferSubtitleOneYear;
        public string DescriptionTextForUnlimitedOffer { get; protected set; } = Resources.Monetization.DescriptionTextForUnlimitedOffer;

        /// <summary>
        /// Evaluated once per instance: the local DateTime.Now.Year fills {0} of the WS608 red-part
        /// format. An instance built shortly before a year ends keeps the old year for as long as
        /// it lives.
        /// </summary>
        public string DescriptionTextForUnlimitedOfferRedPart { get; protected set; } = string.Format(Resources.Monetization.MegaPackOfferSubtitleLifetimeRedWS608, DateTime.Now.Year);

        public string DescriptionTextForUnlimitedOfferBlackPart { get; protected set; } = Resources.Monetization.MegaPackOfferSubtitleLifetimeBlackWS608;

        /// <summary>
        /// None of the providers here replaces the Black Friday or Cyber Monday caption parts, so
        /// these resource values are what every instance exposes.
        /// </summary>
        public string BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart { get; protected set; } = Resources.Monetization.BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart;

        public string BlackFridaySaleForLifetimeLicenseOfferCaptionCenterPart { get; protected set; } = Resources.Monetization.BlackFridaySaleForLifetimeLicenseOfferCaptionCenterPart;

        public string BlackFridaySaleForLifetimeLicenseOfferCaptionRightPart { get; protected set; } = Resources.Monetization.BlackFridaySaleForLifetimeLicenseOfferCaptionRightPart;

        public string CyberMondaySaleForLifetimeLicenseOfferCaptionLeftPart { get; protected set; } = Resources.Monetization.CyberMondaySaleForLifetimeLicenseOfferCaptionLeftPart;

        public string CyberMondaySaleForLifetimeLicenseOfferCaptionCenterPart { get; protected set; } = Resources.Monetization.CyberMondaySaleForLifetimeLicenseOfferCaptionCenterPart;

        public string CyberMondaySaleForLifetimeLicenseOfferCaptionRightPart { get; protected set; } = Resources.Monetization.CyberMondaySaleForLifetimeLicenseOfferCaptionRightPart;

        /// <summary>
        /// Has no default: InfinitePackFormsTextProvider sets it to an empty string, and both
        /// Dravoto providers leave it null.
        /// </summary>
        public string ExtraFeaturesTitle { get; protected set; }
        /// <summary>
        /// Each instance gets its own list. Subclasses may replace the list whole, as
        /// FvcDravoto20XXFormsTextProvider does with four items.
        /// </summary>
        public List<string> ExtraFeaturesList { get; protected set; } = new List<string>
        {
            Resources.Monetization.OfferMegaPackDravoto20XXFeature1,
            Resources.Monetization.OfferMegaPackDravoto20XXFeature2,
            Resources.Monetization.OfferMegaPackDravoto20XXFeature3
        };

        /// <summary>
        /// Only the two Dravoto providers set these three parts; every other provider here leaves
        /// them null.
        /// </summary>
        public string OfferMegaPackDravoto2025Part1 { get; protected set; }
        public string OfferMegaPackDravoto2025Part2 { get; protected set; }
        public string OfferMegaPackDravoto2025Part3 { get; protected set; }
    }
}
