/*
 * Gathers settings, geo data, payment parameters, install date and analytics timing into one
 * WebOfferData and tags it as a web offer. Each Provide call builds a fresh object and reads the
 * settings and the parameter builder again.
 */
using Analytics;
using Common.Tools;
using Common;
using System.Globalization;
using System;
using Toggling;

namespace Monetization.Services.WebOffer
{
    public class WebOfferDataProvider : IWebOfferDataProvider
    {
        private readonly int? _localServerPort;
        private readonly ApplicationSettings _applicationSettings;
        private readonly GeoIpData _geoIpData;
        private readonly IPaymentParametersBuilder _paymentParametersBuilder;
        private readonly DateTime _installationDate;
        private readonly IAnalytics _analytics;

        public WebOfferDataProvider (
            int? localServerPort,
            ApplicationSettings applicationSettings,
            GeoIpData geoIpData,
            IPaymentParametersBuilder paymentParametersBuilder,
            DateTime installationDate,
            IAnalytics analytics
            )
        {
            _localServerPort = localServerPort;
            _applicationSettings = applicationSettings;
            _geoIpData = geoIpData;
            _paymentParametersBuilder = paymentParametersBuilder;
            _installationDate = installationDate;
            _analytics = analytics;
        }

        public WebOfferData Provide()
        {
            // Application is lower-cased, and ApplicationName is Foundling when that build toggle
            // is on. Language keeps only the two-letter code, so en-US gives en, and an unknown
            // culture name throws. InstallationDate is converted to UTC first, so an install
            // shortly after local midnight east of UTC yields the previous day's eight digits.
            var webOfferData = new WebOfferData
            {
                UserId = _applicationSettings.UserID.ToString(),
                SessionId = _applicationSettings.SessionId.ToString(),
                Application = _applicationSettings.CurrentApplicationShortName.ToLower(),
                ApplicationName = Configuration.IsEnabled<FoundlingBuildConfigToggle>() ? "Foundling" : _applicationSettings.CurrentApplication.ToString(),
                ApplicationVersion = _applicationSettings.TargetedVersion,
                OsVersion = FriendlyOsVersion.VersionString,
                Language = CultureInfo.GetCultureInfo(_applicationSettings.Culture).TwoLetterISOLanguageName,
                Country = _geoIpData.Country,
                Region = _geoIpData.Region,
                City = _geoIpData.City,
                InstallationDate = _installationDate.ToUniversalTime().ToString("yyyyMMdd"),
                EventProperties = _paymentParametersBuilder.GetAdditionalParameters(),
                Experiments = _paymentParametersBuilder.GetExperimentsParameters(),
                LocalServerPort = _localServerPort,
                ElapsedMilliseconds = _analytics.GetElapsedMillis()
            };

            // Writes into the dictionary the builder returned, which must be non-null and
            // writable. Add throws if that dictionary already holds offer_type.
            webOfferData.EventProperties.Add("offer_type", "web");
            return webOfferData;
        }
    }
}
