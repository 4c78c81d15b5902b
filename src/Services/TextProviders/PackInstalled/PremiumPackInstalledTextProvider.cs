/*
 * Supplies the premium pack installed window title and body from resources, fixed at construction,
 * with the common OK label on the button.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    public class PremiumPackInstalledTextProvider : IPackInstalledTextProvider
    {
        public PremiumPackInstalledTextProvider()
        {
            PackInstalledWindowText = Resources.Monetization.FVDPremiumPackWasInstalledSuccessfully;
            PackInstalledWindowTitle = Resources.Monetization.FVDPremiumPackInstalled;
            PackInstalledButtonText = DravotoCommon.OK;

        }
        public string PackInstalledWindowTitle { get; }
        public string PackInstalledWindowText { get; }
        public string PackInstalledButtonText { get; }

    }
}
