/*
 * Opens the web offer page: the link is generated on the calling thread, and the action that opens
 * it is handed to the executor.
 */
using Common.Tools;
using Common.Tools.Web;

namespace Monetization.Services.WebOffer
{
    public class WebOfferService : IWebOfferService
    {
        private readonly IExecutor _executor;
        private readonly IUrlOpener _urlOpener;
        private readonly IWebOfferLinkGenerator _webOfferLinkGenerator;

        public WebOfferService(
            IExecutor executor,
            IUrlOpener urlOpener,
            IWebOfferLinkGenerator webOfferLinkGenerator
            )
        {
            _executor = executor;
            _urlOpener = urlOpener;
            _webOfferLinkGenerator = webOfferLinkGenerator;
        }

        public void ShowOffer()
        {
            var webOfferLink = _webOfferLinkGenerator.GenerateLink();

            // GenerateLink runs on the caller, so its errors reach the caller. The Uri is parsed
            // only inside the action given to the executor.
            _executor.Execute(() => _urlOpener.OpenUrl(new System.Uri(webOfferLink)));
        }
    }
}
