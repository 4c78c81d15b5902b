/*
 * Declares the texts used while validating an entered key; IAlreadyHaveKeyTextProvider lists the
 * same eight members among its own.
 */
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
}
