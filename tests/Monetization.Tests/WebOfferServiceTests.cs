using System;
using System.Text;
using System.Web;
using Common;
using Common.Tools;
using Monetization.Services.WebOffer;
using Newtonsoft.Json;
using Xunit;

namespace Monetization.Tests {
	public class WebOfferServiceTests {
		[Theory]
		[InlineData(ApplicationEnvironment.Staging, "http://staging-direct.localhost/prices/megapack", "true")]
		[InlineData(ApplicationEnvironment.Release, "https://direct.localhost/prices/megapack", null)]
		public void ShowOffer_OpensPricePageOnLocalDomainWithOfferData(ApplicationEnvironment environment, string page, string testMode) {
			var settings = new ApplicationSettings {
				UserID = Guid.NewGuid(), SessionId = Guid.NewGuid(), CurrentApplicationShortName = "FVC",
				CurrentApplication = ApplicationName.Fvc, TargetedVersion = "3.1", Culture = "de-DE"
			};
			var data = new WebOfferDataProvider(5123, settings, new GeoIpData { Country = "DE", City = "Bonn" }, new FixedPaymentParameters(),
				new DateTime(2024, 3, 9, 12, 0, 0, DateTimeKind.Utc), new RecordingAnalytics());
			var opener = new RecordingUrlOpener();
			var generator = new WebOfferLinkGenerator(new WebOfferUriProvider(new FixedEnvironment { Value = environment }), data);

			new WebOfferService(new SynchronousExecutor(), opener, generator).ShowOffer();

			var uri = Assert.Single(opener.Opened);
			Assert.Equal(page, uri.GetLeftPart(UriPartial.Path));
			var query = HttpUtility.ParseQueryString(uri.Query);
			Assert.Equal(testMode, query["isTestMode"]);
			var sent = JsonConvert.DeserializeObject<WebOfferData>(Encoding.UTF8.GetString(Convert.FromBase64String(query["data"])));
			Assert.Equal("web", sent.EventProperties["offer_type"]);
			Assert.Equal("menu", sent.EventProperties["tunnel"]);
			Assert.Equal("b", sent.Experiments["exp"]);
			Assert.Equal((settings.UserID.ToString(), "fvc", "Fvc", "de", "DE", "Bonn", "20240309", (int?)5123, 4321L),
				(sent.UserId, sent.Application, sent.ApplicationName, sent.Language, sent.Country, sent.City, sent.InstallationDate, sent.LocalServerPort, sent.ElapsedMilliseconds));
		}
	}
}
