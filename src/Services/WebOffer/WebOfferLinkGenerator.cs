/*
 * Makes the web offer link. It takes fresh data from the data provider, encodes it as Base64 of
 * its UTF-8 JSON, and lets the URI provider place that string in the query.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace Monetization.Services.WebOffer
{
    public class WebOfferLinkGenerator : IWebOfferLinkGenerator
    {
        private readonly IWebOfferUriProvider _webOfferUriProvider;
        private readonly IWebOfferDataProvider _webOfferDataProvider;

        public WebOfferLinkGenerator(
            IWebOfferUriProvider webOfferUriProvider,
            IWebOfferDataProvider webOfferDataProvider
            )
        {
            _webOfferUriProvider = webOfferUriProvider;
            _webOfferDataProvider = webOfferDataProvider;
        }

        public string GenerateLink()
        {
            var webOfferData = _webOfferDataProvider.Provide();
            var uri = _webOfferUriProvider.ProvideUri(ConvertToBase64Json(webOfferData));

            return uri.AbsoluteUri;
        }

        private static string ConvertToBase64Json(object data)
        {
            var json = JsonConvert.SerializeObject(data);
            // Base64 grows the JSON by a third, so 300 bytes become 400 characters. The result may
            // contain +, / and =, which the form encoding in the URI provider escapes.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
        }
    }
}
