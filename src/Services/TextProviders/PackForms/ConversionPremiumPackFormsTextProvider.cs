/*
 * Two form text providers that fill the purchase form strings of PackFormsTextProviderBase in
 * their constructors. Every property they do not assign keeps the base default, or stays null
 * where the base has no initializer.
 */
using Monetization.Resources;

namespace Monetization.Services.TextProviders.PackForms
{
	/// <summary>
	/// Sets the header, top text, both plan rows, both button texts and the extra features title.
	/// The description and sale caption texts come from the base.
	/// </summary>
	public class ConversionPremiumPackFormsTextProvider : PackFormsTextProviderBase
	{
		public ConversionPremiumPackFormsTextProvider()
		{
			PurchaseHeader = Resources.Monetization.FVDInstallDravotoVideoDownloaderPremiumPack;
			PurchaseBodyTopText = Resources.Monetization.FVDConvertToMp3AndAvi;
			PurchaseBodyDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextFirstRow;
			PurchaseBodyAdditionalDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextSecondRow;
			PayPalButtonText = Resources.Monetization.PayPalButtonText;
			PayWithCardButtonText = Resources.Monetization.PayWithCardButtonText;
			ExtraFeaturesTitle = Resources.Monetization.FVDPremiumPackSuperFeaturesTitleShort;
		}
	}

	/// <summary>
	/// Differs from ConversionPremiumPackFormsTextProvider in three places: the Full header,
	/// FVDRemoveBranding as the top text, and BuyButtonText in place of PayWithCardButtonText on
	/// the card button.
	/// </summary>
	public class FvdRemoveBrandingPackFormsTextProvider : PackFormsTextProviderBase
	{
		public FvdRemoveBrandingPackFormsTextProvider()
		{
			PurchaseHeader = Monetization.Resources.Monetization.FVDInstallDravotoVideoDownloaderPremiumPackFull;
			PurchaseBodyTopText = Monetization.Resources.Monetization.FVDRemoveBranding;
			PurchaseBodyDescriptionText = Monetization.Resources.Monetization.ChooseSubscriptionPlanTextFirstRow;
			PurchaseBodyAdditionalDescriptionText = Monetization.Resources.Monetization.ChooseSubscriptionPlanTextSecondRow;
			PayPalButtonText = Monetization.Resources.Monetization.PayPalButtonText;
			PayWithCardButtonText = Monetization.Resources.Monetization.BuyButtonText;
			ExtraFeaturesTitle = Monetization.Resources.Monetization.FVDPremiumPackSuperFeaturesTitleShort;
		}
	}
}
