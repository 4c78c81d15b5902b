/*
 * Shows an information dialog saying a pack was installed. The title, the text and the main button
 * caption come from the pack text provider, and the other captions come from the common strings.
 */
using Common.DravotoDialogs;
using Monetization.Services.TextProviders.PackInstalled;

namespace Monetization.Services
{
    public class PackActivationNotifyDialogShower : INotifyDialogShower
    {
        private readonly IPackInstalledTextProvider _packInstalledTextProvider;

        public PackActivationNotifyDialogShower(IPackInstalledTextProvider packInstalledTextProvider)
        {
            _packInstalledTextProvider = packInstalledTextProvider;
        }

        public void Show()
        {
            // Captions are passed as the pack-specific text first, then Yes, Cancel and No. A new
            // button provider and dialog shower are built on every Show call.
            var buttonTextProvider = new DravotoDialogButtonTextProvider(
                _packInstalledTextProvider.PackInstalledButtonText,
                Common.DravotoCommon.Yes,
                Common.DravotoCommon.Cancel,
                Common.DravotoCommon.No);
            var dialogShower = new DravotoDialogShower(buttonTextProvider);

            dialogShower.Show(
                _packInstalledTextProvider.PackInstalledWindowTitle,
                _packInstalledTextProvider.PackInstalledWindowText,
                DravotoDialogIcon.Information);
        }
    }
}
