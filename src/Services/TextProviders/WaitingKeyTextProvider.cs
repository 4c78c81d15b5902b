/*
 * Supplies the two waiting-for-key messages, activation in progress and key sent, read from
 * resources on every access.
 */
namespace Monetization.Services.TextProviders
{
    using Monetization.Resources;

    public class WaitingKeyTextProvider : IWaitingKeyTextProvider
    {
        public string TryingToActivateText => Monetization.WaitingKeyTryingToActivateText;
        public string KeyHasBeenSentText => Monetization.WaitingKeyKeyHasBeenSentText;
    }
}
