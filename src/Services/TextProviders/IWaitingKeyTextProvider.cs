/*
 * Declares the two texts shown while waiting for a key.
 */
namespace Monetization.Services.TextProviders
{
    public interface IWaitingKeyTextProvider
    {
        string TryingToActivateText { get; }
        string KeyHasBeenSentText { get; }
    }
}
