/*
 * Supplies the super sale pack activated window title and body from resources, captured at
 * construction, with the common OK label on the button.
 */
using Common;

namespace Monetization.Services.TextProviders.PackInstalled
{
    public class SuperSalePackInstalledTextProvider : IPackInstalledTextProvider
    {
        public SuperSalePackInstalledTextProvider()
        {
            PackInstalledWindowText = Resources.Monetization.MsgSuperSalePackActivatedText;
            PackInstalledWindowTitle = Resources.Monetization.MsgSuperSalePackActivatedTitle;
            PackInstalledButtonText = DravotoCommon.OK;
        }

        public string PackInstalledWindowTitle { get; }
        public string PackInstalledWindowText { get; }
        public string PackInstalledButtonText { get; }

    }
}
