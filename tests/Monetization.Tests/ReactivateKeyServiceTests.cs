/*
 * Tests the reactivate-key service. A plain refusal returns false with no dialog. A refusal that
 * carries days before the next activation returns false and shows one warning dialog naming that
 * date.
 */
using System;
using System.Globalization;
using Common;
using Common.DravotoDialogs;
using Common.Tools;
using Common.Tools.HashCalculators;
using Monetization.Model;
using Monetization.Services.ReactivateKey;
using Xunit;

namespace Monetization.Tests {
	public class ReactivateKeyServiceTests {
		private readonly RecordingDravotoDialogShower _dialogs = new RecordingDravotoDialogShower();

		private ReactivateKeyService Service(IReactivateKeyApi api) =>
			new ReactivateKeyService(_dialogs, api, new SoftwareHashCalculator(), new ReactivateKeyTextProvider(), new RecordingAnalytics());

		[Fact]
		public void LicenceServerRefusal_ReturnsFalseAndShowsNoDialog() {
			// This test uses the real api with a web client and a fixed environment, and expects a
			// refusal that returns false without any dialog.
			var service = Service(new ReactivateKeyApi(new WebClient(), new FixedEnvironment()));

			Assert.False(service.TryReactivateKey("AAAA-BBBB"));
			Assert.Empty(_dialogs.Shown);
		}

		[Fact]
		public void RefusalWithDaysLeft_ShowsWarningWithNextDate() {
			var api = new RecordingReactivateApi { Response = new ReactivateResponse { IsSuccess = false, DaysBeforeNextActivation = 5 } };

			Assert.False(Service(api).TryReactivateKey("AAAA-BBBB"));

			var dialog = Assert.Single(_dialogs.Shown);
			// The service must pass the key to the api unchanged.
			Assert.Equal("AAAA-BBBB", api.Key);
			Assert.Equal((DravotoCommon.ReactivateFailedTitle, DravotoDialogIcon.Warning), (dialog.Title, dialog.Icon));
			// The expected date is today plus the five days, written as a short date in the
			// current UI culture, so the check follows the culture of the machine running it.
			Assert.Contains(DateTime.Today.AddDays(5).ToString("d", CultureInfo.CurrentUICulture), dialog.Text);
		}

	}
}
