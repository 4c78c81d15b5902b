/*
 * Fills the premium pack purchase form texts. It shares the Full header with
 * FvdRemoveBrandingPackFormsTextProvider but uses FVDUpgradeToKingLevel as the body top text.
 */
using Monetization.Resources;

namespace Monetization.Services.TextProviders.PackForms
{
	public class PremiumPackFormsTextProvider : PackFormsTextProviderBase
	{
		public PremiumPackFormsTextProvider()
		{
			PurchaseHeader = Resources.Monetization.FVDInstallDravotoVideoDownloaderPremiumPackFull;
			PurchaseBodyTopText = Resources.Monetization.FVDUpgradeToKingLevel;
			PurchaseBodyDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextFirstRow;
			PurchaseBodyAdditionalDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextSecondRow;
			PayPalButtonText = Resources.Monetization.PayPalButtonText;
			// Card payment uses BuyButtonText here, whereas ConversionPremiumPackFormsTextProvider
			// uses PayWithCardButtonText.
			PayWithCardButtonText = Resources.Monetization.BuyButtonText;
			ExtraFeaturesTitle = Resources.Monetization.FVDPremiumPackSuperFeaturesTitleShort;
		}
	}
}
