using Common.FreemakeDialogs;
using Monetization.Services.TextProviders.PackInstalled;

namespace Monetization.Services
{
    /// <summary>
    /// Shows the informational dialog telling the user a pack was installed.
    /// </summary>
    public class PackActivationNotifyDialogShower : INotifyDialogShower
    {
        private readonly IPackInstalledTextProvider _packFormsTextProvider;

        public PackActivationNotifyDialogShower(IPackInstalledTextProvider packFormsTextProvider)
        {
            _packFormsTextProvider = packFormsTextProvider;
        }

        public void Show()
        {
            // The first button gets the pack's own text; the others use the shared Yes, Cancel and
            // No captions.
            var buttonTextProvider = new FreemakeDialogButtonTextProvider(
                _packFormsTextProvider.PackInstalledButtonText,
                Common.FreemakeCommon.Yes,
                Common.FreemakeCommon.Cancel,
                Common.FreemakeCommon.No);
            var dialogShower = new FreemakeDialogShower(buttonTextProvider);

            dialogShower.Show(
                _packFormsTextProvider.PackInstalledWindowTitle,
                _packFormsTextProvider.PackInstalledWindowText,
                FreemakeDialogIcon.Information);
        }
    }
}
