/*
 * Supplies the mega pack installed window texts, captured from resources at construction. Unlike
 * the OK-labelled providers, it labels the button with a dedicated success text from
 * DravotoCommon.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    public class MegaPackInstalledTextProvider : IPackInstalledTextProvider
    {
        public MegaPackInstalledTextProvider()
        {
            this.PackInstalledWindowText = Resources.Monetization.FVCMegaPackInstalledWindowText;
            this.PackInstalledWindowTitle = Resources.Monetization.FVCMegaPackInstalledWindowTitle;
            this.PackInstalledButtonText = DravotoCommon.MegaPackInstalledSuccessButton;
        }

        public string PackInstalledWindowTitle { get; }
        public string PackInstalledWindowText { get; }
        public string PackInstalledButtonText { get; }
    }
}
