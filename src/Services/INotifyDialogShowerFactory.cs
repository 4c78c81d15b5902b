/*
 * Declares a factory that builds a notification dialog shower from the pack-installed texts.
 */
using Monetization.Services.TextProviders.PackInstalled;

namespace Monetization.Services
{
    public interface INotifyDialogShowerFactory
    {
        INotifyDialogShower CreateNotifyDialogShower(IPackInstalledTextProvider textProvider);
    }
}
