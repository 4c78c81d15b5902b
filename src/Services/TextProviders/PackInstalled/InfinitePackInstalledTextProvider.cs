/*
 * Supplies the infinite pack installed window title, body and button text. They are read once from
 * resources at construction and exposed read-only, and the button uses the common OK label.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    public class InfinitePackInstalledTextProvider : IPackInstalledTextProvider
    {
        public InfinitePackInstalledTextProvider()
        {
            this.PackInstalledWindowText = Resources.Monetization.FACInfinitePackInstalledWindowText;
            this.PackInstalledWindowTitle = Resources.Monetization.FACInfinitePackInstalledWindowTitle;
            this.PackInstalledButtonText = DravotoCommon.OK;
        }

        public string PackInstalledWindowTitle { get; }
        public string PackInstalledWindowText { get; }
        public string PackInstalledButtonText { get; }
    }

}
