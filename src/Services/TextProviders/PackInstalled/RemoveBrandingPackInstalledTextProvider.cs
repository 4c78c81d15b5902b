/*
 * Supplies the remove-branding pack installed window texts, read once from resources in the
 * constructor, with the common OK button label. Private setters keep the values fixed afterwards.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    public class RemoveBrandingPackInstalledTextProvider : IPackInstalledTextProvider
    {
        public RemoveBrandingPackInstalledTextProvider()
        {
            this.PackInstalledWindowTitle = Resources.Monetization.FVCRemoveBrandingPackInstalled;
            this.PackInstalledWindowText = Resources.Monetization.FVCRemoveBrandingPackWasInstalledSuccessfully;
            this.PackInstalledButtonText = DravotoCommon.OK;
        }

        public string PackInstalledWindowTitle { get; private set; }
        public string PackInstalledWindowText { get; private set; }
        public string PackInstalledButtonText { get; private set; }
    }
}
