/*
 * Exposes the reactivation button, success and failure texts to ReactivateKeyService; each
 * property reads its DravotoCommon member on every access rather than storing it.
 */
using Common;

namespace Monetization.Services.ReactivateKey
{
    public class ReactivateKeyTextProvider : IReactivateKeyTextProvider
    {
        public string ReactivationButtonText => DravotoCommon.ReactivateButton;

        public string ReactivationSuccessTitleText => DravotoCommon.ReactivateSuccessTitle;
        public string ReactivationSuccessText => DravotoCommon.ReactivateSuccessText;

        public string ReactivationFailedTitleText => DravotoCommon.ReactivateFailedTitle;
        public string ReactivationFailedText => DravotoCommon.ReactivateFailedText;
    }
}
