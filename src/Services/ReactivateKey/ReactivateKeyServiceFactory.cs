/*
 * Builds a ReactivateKeyService with concrete dialog, web, hash and text parts, and takes
 * analytics and environment through chained With calls.
 */
using Analytics;
using Common;
using Common.DravotoDialogs;
using Common.Tools;
using Common.Tools.HashCalculators;

namespace Monetization.Services.ReactivateKey
{
    public class ReactivateKeyServiceFactory
    {
        private IAnalytics _analytics;
        private IEnvironmentProvider _environmentProvider;

        public ReactivateKeyServiceFactory WithAnalytics(IAnalytics analytics)
        {
            this._analytics = analytics;
            return this;
        }

        public ReactivateKeyServiceFactory WithEnvironment(IEnvironmentProvider environmentProvider)
        {
            this._environmentProvider = environmentProvider;
            return this;
        }

        /// <summary>
        /// Each call builds a new object graph. A skipped With call passes null. A null environment
        /// shows up only as a caught exception in each reactivation request, which turns into a
        /// failed response.
        /// </summary>
        public IReactivateKeyService Create()
        {
            return new ReactivateKeyService(new DravotoDialogShower(), new ReactivateKeyApi(new WebClient(), this._environmentProvider), new SoftwareHashCalculator(), new ReactivateKeyTextProvider(), _analytics);
        }
    }
}
