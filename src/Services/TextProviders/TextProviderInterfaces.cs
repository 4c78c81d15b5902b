namespace Monetization.Services.TextProviders
{
    public interface IKeyValidationTextProvider
    {
        string KeyInstructionsText { get; }
        string ThankYouText { get; }
        string IllegalKeyText { get; }
        string HasAlreadyBeenActivatedText { get; }
        string UnsuccessfulCaseHandlingInstructionsText { get; }
        string EnterKeyOrEmailText { get; }
        string KeyHasExpiredText { get; }
        string OkButtonText { get; }
    }

    public interface IAlreadyHaveKeyTextProvider
    {
        string Title { get; }
        string KeyInstructionsText { get; }
        string ThankYouText { get; }
        string IllegalKeyText { get; }
        string HasAlreadyBeenActivatedText { get; }
        string HasAlreadyInstalledOnCurrentPcText { get; }
        string UnsuccessfulCaseHandlingInstructionsText { get; }
        string EnterKeyOrEmailText { get; }
        string KeyHasExpiredText { get; }
        string OkButtonText { get; }
        string GetDravoto2025ButtonText { get; }
        string RenewalKeyOfferBlock1Title { get; }
        string RenewalKeyOfferBlock1Line1 { get; }
        string RenewalKeyOfferBlock1Line2 { get; }
        string RenewalKeyOfferBlock2Title { get; }
        string RenewalKeyOfferBlock2Line1 { get; }
        string RenewalKeyOfferBlock2Line2 { get; }
        string RenewalKeyOfferBlock2Feature1 { get; }
        string RenewalKeyOfferBlock2Feature2 { get; }
        string RenewalKeyOfferBlock2Feature3 { get; }
        string RenewalKeyOfferBlock2Feature4 { get; }
        string RenewalKeyOfferBlock2Line3 { get; }
        string RenewalKeyOfferBlock2Line4Part1 { get; }
        string RenewalKeyOfferBlock2Line4Part2 { get; }
        string RenewalKeyOfferBlock2Line4Part3 { get; }
    }

    /// <summary>
    /// The texts of the discount offer panel.
    /// </summary>
    public interface IDiscountOfferTextProvider
    {
        string PackName { get; }
        string PackOffer { get; }
        string OfferText { get; }
        string TimerText { get; }
    }

    public interface IPaymentsButtonTextProvider
    {
        string PayPalButtonText { get; }
        string PayWithCardButtonText { get; }
    }

    public interface IAudioDurationConstraintTextProvider
    {
        string AudioDurationConstraintHeader { get; }
        string AudioDurationConstraintBodyText_1 { get; }
        string AudioDurationConstraintBodyText_2_bold { get; }
        string AudioDurationConstraintBodyText_3 { get; }
        string AudioDurationConstraintBodyButton { get; }
    }

    public interface ISurveyAfterOfferTextProvider
    {
        string Title { get; }
        string Variant1 { get; }
        string Variant2 { get; }
        string Variant3 { get; }
        string Variant4 { get; }
        string Variant5 { get; }
    }

    public interface IWaitingKeyTextProvider
    {
        string TryingToActivateText { get; }
        string KeyHasBeenSentText { get; }
    }

    public interface IGiftTextProvider
    {
    }

    public interface IMegaPackButtonTextProvider
    {
    }

    public interface ISlowSpeedAttentionPopupTextProvider
    {
    }

    public interface IVideoDurationConstraintTextProvider
    {
    }
}
