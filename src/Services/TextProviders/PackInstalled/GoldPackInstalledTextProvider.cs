/*
 * Supplies the gold pack installed window texts, read once from resources in the constructor, with
 * the common OK label on the button. Private setters keep the values fixed after construction.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    public class GoldPackInstalledTextProvider : IPackInstalledTextProvider
    {
        public GoldPackInstalledTextProvider()
        {
            this.PackInstalledWindowTitle = Resources.Monetization.FVCGoldPackInstalled;
            this.PackInstalledWindowText = Resources.Monetization.FVCGoldPackWasInstalledSuccessfully;
            this.PackInstalledButtonText = DravotoCommon.OK;
        }

        public string PackInstalledWindowTitle { get; private set; }
        public string PackInstalledWindowText { get; private set; }
        public string PackInstalledButtonText { get; private set; }
    }
}
