/*
 * Asks the reactivation web service to reactivate a key for one machine and turns every outcome
 * into a ReactivateResponse instead of throwing. The host is chosen per request from the
 * environment, and the response body is read as JSON.
 */
using System;
using Common.Tools;
using Common.Tools.AvailableDomain;
using Common.Interfaces;
using Monetization.Model;
using System.Net.Http;
using Newtonsoft.Json;

namespace Monetization.Services.ReactivateKey
{
    public class ReactivateKeyApi : IReactivateKeyApi
    {
        private readonly IWebClient _client;

        /// <summary>
        /// Evaluated on every access, so the environment and the domain are read for each request
        /// rather than once. Any environment other than Release gets the staging host.
        /// </summary>
        private string ReactivationHostName
        {
            get {
                return this._environmentProvider.GetEnvironment() != ApplicationEnvironment.Release ?
                    "https://staging-new-activation." + AvailableDomain.Get() : "https://new-activation." + AvailableDomain.Get();
            }
        }

        private readonly IEnvironmentProvider _environmentProvider;

        public ReactivateKeyApi(IWebClient client, IEnvironmentProvider environmentProvider)
        {
            _client = client;
            this._environmentProvider = environmentProvider;
        }

        public ReactivateResponse ReactivateKeyForMachine(string key, string guid)
        {
            try
            {
                // The key is appended as given, while the guid is lower-cased. For example, key K
                // with guid ABC-1 gives ?key=K&guid=abc-1.
                var uri = new Uri(this.ReactivationHostName + "/api/v1/Reactivation?key=" + key + "&guid=" + guid.ToLower());
                var result = JsonConvert.DeserializeObject<ReactivateResponse>(_client.GetString(uri));

                // A body that deserializes to null, such as the JSON literal null, becomes a
                // failure with -1 days.
                if(result == null)
                {
                    result = new ReactivateResponse { IsSuccess = false, DaysBeforeNextActivation = -1, Message = "Error in url responce!" };
                }

                return result;
            }
            catch(Exception e)
            {
                // Any exception here becomes a failure carrying the exception message. This covers
                // reading the host name, the request itself and bad JSON. Because Message is then
                // non-empty, ReactivateKeyService shows no dialog for it.
                return new ReactivateResponse { IsSuccess = false, DaysBeforeNextActivation = -1, Message = e.Message };
            }
        }
    }
}
