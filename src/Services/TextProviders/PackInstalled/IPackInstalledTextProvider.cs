/*
 * Declares the pack-installed window's title, text and button label; INotifyDialogShowerFactory
 * takes one.
 */
namespace Monetization.Services.TextProviders.PackInstalled
{
    public interface IPackInstalledTextProvider
    {
        string PackInstalledWindowTitle { get; }
        string PackInstalledWindowText { get; }
        string PackInstalledButtonText { get; }
    }
}
