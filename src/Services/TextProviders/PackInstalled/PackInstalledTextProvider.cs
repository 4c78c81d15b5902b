/*
 * Builds the generic pack installed window texts for any named pack by inserting the pack name
 * into shared title and body templates.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    public class PackInstalledTextProvider : IPackInstalledTextProvider
    {
        public PackInstalledTextProvider(string packName)
        {
            // Every %PackName% is replaced, and a null packName removes the placeholder.
            this.PackInstalledWindowTitle = Resources.Monetization.PackInstalledWindowTitle.Replace("%PackName%", packName);
            this.PackInstalledWindowText = Resources.Monetization.PackInstalledWindowText.Replace("%PackName%", packName);
            this.PackInstalledButtonText = DravotoCommon.OK;
        }

        public string PackInstalledWindowTitle { get; }
        public string PackInstalledWindowText { get; }
        public string PackInstalledButtonText { get; }
    }
}
