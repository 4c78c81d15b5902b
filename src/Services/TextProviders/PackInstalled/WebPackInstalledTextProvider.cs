/*
 * Supplies the web pack installed window texts from resources at construction. Like the mega pack
 * provider, it labels the button with the mega pack success text instead of OK.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    public class WebPackInstalledTextProvider : IPackInstalledTextProvider
    {
        public WebPackInstalledTextProvider()
        {
            this.PackInstalledWindowText = Resources.Monetization.FVCWebPackWasInstalledSuccessfully;
            this.PackInstalledWindowTitle = Resources.Monetization.FVCWebPackInstalled;
            this.PackInstalledButtonText = DravotoCommon.MegaPackInstalledSuccessButton;
        }

        public string PackInstalledWindowTitle { get; }
        public string PackInstalledWindowText { get; }
        public string PackInstalledButtonText { get; }
    }
}
