/*
 * Declares the texts of the pack purchase form, plus the PayPal and card labels inherited from
 * IPaymentsButtonTextProvider. PackViewModelsFactory passes one instance to both the pack state
 * and the offer view models.
 */
using System.Collections.Generic;

namespace Monetization.Services.TextProviders.PackForms
{
    public interface IPackFormsTextProvider : IPaymentsButtonTextProvider
    {
        string PurchaseHeader { get; }
        string PurchaseBodyTopText { get; }
        string PurchaseBodyDescriptionText { get; }
        string PurchaseBodyAdditionalDescriptionText { get; }
        string AdditionalDescriptionTextForUnlimitedOffer { get; }
        string DescriptionTextForMonthSubscriptionOffer { get; }
        string DescriptionTextForWeekSubscriptionOffer { get; }
        string DescriptionTextForOneYearOffer { get; }
        /// <summary>
        /// The unlimited offer description exists both whole and split into a red part and a black
        /// part.
        /// </summary>
        string DescriptionTextForUnlimitedOffer { get; }
        string DescriptionTextForUnlimitedOfferRedPart { get; }
        string DescriptionTextForUnlimitedOfferBlackPart { get; }
        /// <summary>
        /// The Black Friday and Cyber Monday captions are each split into left, center and right
        /// parts.
        /// </summary>
        string BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart { get; }
        string BlackFridaySaleForLifetimeLicenseOfferCaptionCenterPart { get; }
        string BlackFridaySaleForLifetimeLicenseOfferCaptionRightPart { get; }
        string CyberMondaySaleForLifetimeLicenseOfferCaptionLeftPart { get; }
        string CyberMondaySaleForLifetimeLicenseOfferCaptionCenterPart { get; }
        string CyberMondaySaleForLifetimeLicenseOfferCaptionRightPart { get; }
        /// <summary>
        /// The extra features come as a title plus a list of strings.
        /// </summary>
        string ExtraFeaturesTitle { get; }
        List<string> ExtraFeaturesList { get; }
        /// <summary>
        /// The Dravoto 2025 offer text comes in three parts.
        /// </summary>
        string OfferMegaPackDravoto2025Part1 { get; }
        string OfferMegaPackDravoto2025Part2 { get; }
        string OfferMegaPackDravoto2025Part3 { get; }
    }
}
