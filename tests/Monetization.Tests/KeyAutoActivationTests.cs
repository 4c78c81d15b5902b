using System;
using System.Globalization;
using System.Collections.Generic;
using System.Threading;
using Monetization.Services;
using Monetization.Services.KeyAutoActivation;
using Xunit;

namespace Monetization.Tests {
	public class KeyAutoActivationTests {
		[Fact]
		public void Receiver_RetriesRefusalsUntilKey() {
			var server = new KeyServer { Refusals = 1, Answer = "AAAA-BBBB" };

			var key = new LicenseKeyReceiver(new FixedEnvironment(), new HandlerHttpClientFactory(server)).WaitForLicenseKey("p1", TimeSpan.FromSeconds(5)).Result;

			Assert.Equal("AAAA-BBBB", key);
			Assert.Equal(2, server.Requests.Count);
			Assert.Equal("https://staging-licenses.localhost/api/v1/ReadyKeys?paramId=p1", server.Requests[1].AbsoluteUri);
		}

		[Fact]
		public void Receiver_AlwaysRefused_NullAfterTheWait() {
			var server = new KeyServer();

			Assert.Null(new LicenseKeyReceiver(new FixedEnvironment(), new HandlerHttpClientFactory(server)).WaitForLicenseKey("p1", TimeSpan.FromMilliseconds(1)).Result);
			Assert.Single(server.Requests);
		}

		[Fact]
		public void AutoActivation_OneWaitAtATime_KeyReceivedOnce() {
			var server = new KeyServer { Refusals = 0, Answer = "AAAA-BBBB" };
			var service = new AutoActivationService(new LicenseKeyReceiver(new FixedEnvironment(), new HandlerHttpClientFactory(server)));
			var id = Guid.NewGuid();
			var outcomes = Outcomes(service);

			service.StartTryingToReceiveKey(id);
			service.StartTryingToReceiveKey(id);

			Assert.True(SpinWait.SpinUntil(() => outcomes.Count > 0, 10000));
			Thread.Sleep(300);
			Assert.Equal(new[] { "Key:AAAA-BBBB" }, outcomes);
			Assert.Equal("AAAA-BBBB", service.Key);
			Assert.EndsWith("paramId=" + id, Assert.Single(server.Requests).Query);
			Assert.False(service.IsRunning);
		}

		[Theory]
		[InlineData("stop")]
		[InlineData("timeout")]
		[InlineData("error")]
		[InlineData("empty key")]
		public void AutoActivation_FailureStopOrTimeout_OneFailure(string fault) {
			var server = new KeyServer { Throw = fault == "error", Refusals = fault == "empty key" ? 0 : int.MaxValue };
			var service = new AutoActivationService(new LicenseKeyReceiver(new FixedEnvironment(), new HandlerHttpClientFactory(server)));
			var outcomes = Outcomes(service);

			service.StartTryingToReceiveKey(Guid.NewGuid());
			if (fault == "stop") {
				// Stopped once the wait is under way (its first request made), not before it has begun.
				Assert.True(SpinWait.SpinUntil(() => server.Requests.Count > 0, 10000));
				service.StopTryingToReceiveKey();
			}
			if (fault == "timeout") service.StopTryingToReceiveKeyAfter(TimeSpan.FromMilliseconds(100));

			Assert.True(SpinWait.SpinUntil(() => outcomes.Count > 0, 10000));
			Thread.Sleep(300);
			Assert.Equal(new[] { "Failed" }, outcomes);
			Assert.False(service.IsRunning);
		}

		private static List<string> Outcomes(AutoActivationService service) {
			var outcomes = new List<string>();
			service.KeyReceived += key => { lock (outcomes) outcomes.Add("Key:" + key); };
			service.KeyReceiveFailed += () => { lock (outcomes) outcomes.Add("Failed"); };
			return outcomes;
		}

		[Fact]
		public void LastActivationTime_StoredInInvariantCulture() {
			var registry = new MemoryRegedit();
			var culture = CultureInfo.CurrentCulture;
			try {
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				new LastKeyActivationInfoSetter(registry).SetLastKeyActivationTime();
			} finally {
				CultureInfo.CurrentCulture = culture;
			}

			var stored = DateTime.Parse(registry.Values["LastKeyActivationTime"], CultureInfo.InvariantCulture);
			Assert.InRange(DateTime.Now - stored, TimeSpan.Zero, TimeSpan.FromMinutes(1));
		}
	}
}
