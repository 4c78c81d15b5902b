/*
 * Builds the web offer page address from three parts: a base host picked once from the
 * environment, a fixed path, and a form-encoded query. The query holds the data and, outside
 * Release, a test flag.
 */
using Common.Tools;
using Common.Tools.AvailableDomain;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Monetization.Services.WebOffer
{
    public class WebOfferUriProvider : IWebOfferUriProvider
    {
        private readonly bool _isTestMode;
        private readonly Uri _baseUri;

        public WebOfferUriProvider(IEnvironmentProvider environmentProvider)
        {
            // Any environment other than Release counts as test mode. Test mode selects the
            // staging host over plain http and adds isTestMode=true to the query.
            _isTestMode = environmentProvider.GetEnvironment() != ApplicationEnvironment.Release;
            _baseUri = _isTestMode
                ? new Uri("http://staging-direct." + AvailableDomain.Get())
                : new Uri("https://direct." + AvailableDomain.Get());
        }

        public Uri ProvideUri(string data)
        {
            var parameters = new Dictionary<string, string>
            {
                {"data", data}
            };

            if (_isTestMode)
            {
                parameters.Add("isTestMode", "true");
            }

            const string path = "/prices/megapack";

            // FormUrlEncodedContent escapes the Base64 data, so ab+/= becomes ab%2B%2F%3D, and
            // joins the pairs as data=...&isTestMode=true. Result waits synchronously for the
            // string.
            var builder = new UriBuilder(_baseUri)
            {
                Path = path,
                Query = new FormUrlEncodedContent(parameters).ReadAsStringAsync().Result
            };
            return builder.Uri;
        }
    }
}
