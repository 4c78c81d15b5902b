/*
 * Hideable panel exposing two read-only status texts for the key-waiting step.
 */
using Common.ViewModels;

namespace Monetization.ViewModels
{
    public interface IWaitingKeyViewModel : IViewModelWithVisibility
    {
        string TryingToActivateText { get; }
        string KeyHasBeenSentText { get; }
    }
}
