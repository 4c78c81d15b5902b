namespace Monetization.Services.ReactivateKey
{
    public interface IReactivateKeyTextProvider
    {
        string ReactivationSuccessTitleText { get; }
        string ReactivationSuccessText { get; }
        string ReactivationFailedTitleText { get; }
        /// <summary>
        /// {0} is the date of the next possible activation.
        /// </summary>
        string ReactivationFailedText { get; }
    }
}
