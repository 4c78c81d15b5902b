/*
 * Polls the license server's ReadyKeys endpoint for the key tied to a payment session id. The
 * staging or production host is chosen from the current environment. WaitForLicenseKey stops after
 * a time budget, while WaitForLicenseKeyAsync runs until it is cancelled. Both return the body of
 * the first successful response, or null if none arrived. Each attempt uses a new HTTP client from
 * the factory.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Tools;
using Common.Tools.AvailableDomain;
using Common.Tools.Web;
using Toolbox.UriTools;

namespace Monetization.Services
{
    public class LicenseKeyReceiver : ILicenseKeyReceiver
    {
        private readonly IEnvironmentProvider _environmentProvider;
        private readonly IHttpClientFactory _httpClientFactory;

        public LicenseKeyReceiver(
            IEnvironmentProvider environmentProvider,
            IHttpClientFactory httpClientFactory)
        {
            _environmentProvider = environmentProvider;
            _httpClientFactory = httpClientFactory;
        }

        public async Task<string> WaitForLicenseKey(string paramId, TimeSpan waitTime)
        {
            // The host is chosen on every call, so a change of environment or available domain
            // takes effect on the next wait.
            string envLicenseServerBaseUrl = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Staging ?
                                             ($"https://staging-licenses.{AvailableDomain.Get()}/api/v1/ReadyKeys") :
                                             ($"https://licenses.{AvailableDomain.Get()}/api/v1/ReadyKeys");

            // The session id is sent as the paramId query parameter, replacing any value already
            // in the base URL.
            var uri = Toolbox.UriTools.BuildUri
                    .FromString(envLicenseServerBaseUrl)
                    .AddOrReplaceParam("paramId", paramId)
                    .Please();

            string result = null;

            var timeElapsed = TimeSpan.Zero;
            // The budget counts each whole iteration, including the request and the 3-second
            // pause. For example, with a 10-second budget and 0.5-second requests, each pass takes
            // about 3.5 seconds, so three requests are made. A zero or negative budget makes no
            // request and returns null.
            while (timeElapsed < waitTime)
            {
                var startIterationTime = DateTime.Now;

                using (var client = _httpClientFactory.CreateClient())
                {
                    // A non-success status is retried after the pause. An exception thrown by
                    // GetAsync is not caught and ends the wait.
                    var response = await client.GetAsync(uri);
                    if (response.IsSuccessStatusCode)
                    {
                        result = await response.Content.ReadAsStringAsync();
                        break;
                    }
                }

                // The 3-second sleep runs on a thread-pool thread, so the caller's thread is not
                // blocked during the pause.
                await Task.Factory.StartNew(() => Thread.Sleep(3000));
                timeElapsed += DateTime.Now - startIterationTime;
            }


            return result;
        }

        /// <summary>
        /// Asynchronously wait license key for the specified product
        /// </summary>
        /// <param name="paramId">Payment session id</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>License key</returns> 
        public async Task<string> WaitForLicenseKeyAsync(string paramId, CancellationToken cancellationToken)
        {

            string envLicenseServerBaseUrl = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Staging ?
                                 ($"https://staging-licenses.{AvailableDomain.Get()}/api/v1/ReadyKeys") :
                                 ($"https://licenses.{AvailableDomain.Get()}/api/v1/ReadyKeys");

            var uri = Toolbox.UriTools.BuildUri
                        .FromString(envLicenseServerBaseUrl)
                        .AddOrReplaceParam("paramId", paramId)
                        .Please();

            var result = default(string);

            var waitBetweenTries = TimeSpan.FromSeconds(3);
            var accumulator = TimeSpan.Zero;

            // The wait ends on the first successful response or on cancellation. Cancellation seen
            // at this check returns null. Cancellation that hits the request or the pause task
            // instead surfaces as an exception from the await.
            while (!cancellationToken.IsCancellationRequested)
            {
                // No request is made until about 3 seconds of 10 ms steps, roughly 300 of them,
                // have built up. After each attempt the count restarts from zero, so attempts are
                // spaced about 3 seconds apart plus the request time.
                if (accumulator >= waitBetweenTries)
                {
                    accumulator = TimeSpan.Zero;

                    using (var client = _httpClientFactory.CreateClient())
                    {
                        var response = await client
                            .GetAsync(uri, cancellationToken);

                        if (response.IsSuccessStatusCode)
                        {
                            result = await response.Content.ReadAsStringAsync();
                            break;
                        }
                    }
                }

                // Sleeping in 10 ms steps lets cancellation be noticed within about one step,
                // instead of only after a whole 3-second pause.
                await Task.Factory
                    .StartNew(
                        () =>
                        {
                            var stepSize = TimeSpan.FromMilliseconds(10);
                            Thread.Sleep(stepSize);
                            // The captured local is updated on a pool thread. Each update finishes
                            // before the awaiting loop reads it again.
                            accumulator = accumulator.Add(stepSize);
                        },
                        cancellationToken);

            }

            return result;
        }
    }
}
