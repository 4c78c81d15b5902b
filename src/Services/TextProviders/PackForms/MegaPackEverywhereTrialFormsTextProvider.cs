/*
 * Sets the mega pack trial form texts, choosing the header and top text by the ImprovedOffers
 * split test. During Christmas it also replaces the lifetime offer's red and black subtitle parts
 * with Christmas sale texts. Both flags are read only in the constructor, so an instance keeps the
 * texts chosen when it was built.
 */
using Common.Monetization;
using Monetization.Resources;
using Tests = SplitTesting.Tests;

namespace Monetization.Services.TextProviders.PackForms
{
	public class MegaPackEverywhereTrialFormsTextProvider : PackFormsTextProviderBase
	{
		public MegaPackEverywhereTrialFormsTextProvider()
		{
			// When ImprovedOffers is enabled the WS608 title is used; otherwise the plain
			// MegaPackBuyTitle is used.
			PurchaseHeader = Tests.ImprovedOffers.IsEnabled ? Resources.Monetization.MegaPackBuyTitleWS608 : Resources.Monetization.MegaPackBuyTitle;
			PurchaseBodyDescriptionText = Resources.Monetization.MegaPackLifetimePurchaseHeader;
			// Replaces the base defaults for the month, unlimited and week descriptions.
			// DescriptionTextForOneYearOffer keeps its base value.
			DescriptionTextForMonthSubscriptionOffer = Resources.Monetization.MegaPackOfferSubtitleSubscription;
			DescriptionTextForUnlimitedOffer = Resources.Monetization.MegaPackOfferSubtitleLifetime;
			DescriptionTextForWeekSubscriptionOffer = Resources.Monetization.MegaPackOfferSubtitleTrial;
			PayPalButtonText = Resources.Monetization.PayPalButtonText;
			PayWithCardButtonText = Resources.Monetization.BuyButtonText;
			ExtraFeaturesTitle = Resources.Monetization.FVCMegaPackExtraFeaturesTitle;

			PurchaseBodyTopText = Tests.ImprovedOffers.IsEnabled ? Resources.Monetization.FVCChooseOptionToGetMegaPack : Resources.Monetization.FVCUpgradeToKingLevel;

			// Outside Christmas, the red and black parts keep the base defaults, and the red part
			// carries the year read when the instance was built.
			if (HolidayCalendar.Instance.IsChristmas)
			{
				DescriptionTextForUnlimitedOfferRedPart = Resources.Monetization.ChristmasSaleOfferSubtitleLifetimeRed;
				DescriptionTextForUnlimitedOfferBlackPart = Resources.Monetization.ChristmasSaleOfferSubtitleLifetimeBlack;
			}
		}
	}
}
