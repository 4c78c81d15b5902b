/*
 * Tests that showing the web offer opens one price page chosen by the environment, with only
 * staging marked as test mode. The offer data travels as Base64-encoded UTF-8 JSON in the data
 * query parameter. It carries user, application, locale, location, port and elapsed time, along
 * with event properties and experiments.
 */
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
			var settings = Make.Settings();
			var opener = new RecordingUrlOpener();

			Make.WebOffer(opener, settings, environment).ShowOffer();

			var uri = Assert.Single(opener.Opened);
			// GetLeftPart(UriPartial.Path) drops the query, so only scheme, host and path are
			// compared.
			Assert.Equal(page, uri.GetLeftPart(UriPartial.Path));
			var query = HttpUtility.ParseQueryString(uri.Query);
			// Release adds no isTestMode parameter, so the lookup returns null.
			Assert.Equal(testMode, query["isTestMode"]);
			// Decoding reverses the packing: Base64 to bytes, bytes to UTF-8 JSON, JSON to
			// WebOfferData.
			var sent = JsonConvert.DeserializeObject<WebOfferData>(Encoding.UTF8.GetString(Convert.FromBase64String(query["data"])));
			Assert.Equal("web", sent.EventProperties["offer_type"]);
			Assert.Equal("menu", sent.EventProperties["tunnel"]);
			Assert.Equal("b", sent.Experiments["exp"]);
			// One tuple comparison checks all nine fields at once. The port is cast to int? and
			// the elapsed time is written as a long to match the property types.
			Assert.Equal((settings.UserID.ToString(), "fvc", "Fvc", "de", "DE", "Bonn", "20240309", (int?)5123, 4321L),
				(sent.UserId, sent.Application, sent.ApplicationName, sent.Language, sent.Country, sent.City, sent.InstallationDate, sent.LocalServerPort, sent.ElapsedMilliseconds));
		}
	}
}
