/*
 * Creates a new PackActivationNotifyDialogShower for the given pack text provider on every call.
 */
using Common.DravotoDialogs;

namespace Monetization.Services
{
    public class NotifyDialogShowerFactory : INotifyDialogShowerFactory
    {
        public INotifyDialogShower CreateNotifyDialogShower(TextProviders.PackInstalled.IPackInstalledTextProvider textProvider)
        {
            return new PackActivationNotifyDialogShower(textProvider);
        }
    }
}
