/*
 * Tests LicenseKeyReceiver and AutoActivationService against a fake server. The server records
 * each request URI and, as the first test shows, yields no key. The service works in the
 * background, so the tests poll with SpinWait and then sleep briefly so that a late duplicate
 * outcome would still be caught before they assert exactly one. Outcomes turns both service events
 * into strings, so one list records the order of keys and failures.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Monetization.Services;
using Monetization.Services.KeyAutoActivation;
using Xunit;

namespace Monetization.Tests {
	public class KeyAutoActivationTests {
		private readonly RecordingRefusals _server = new RecordingRefusals();

		/// <summary>
		/// Each call builds a new receiver over the same _server, so requests from every receiver
		/// in a test collect in one list.
		/// </summary>
		private LicenseKeyReceiver Receiver() => new LicenseKeyReceiver(new FixedEnvironment(), new HandlerHttpClientFactory(_server));

		[Fact]
		public void Receiver_AsksReadyKeysForTheId_RefusedGivesNoKey() {
			// A 1 ms timeout with a blocking Result. The refused request gives null rather than a
			// key.
			Assert.Null(Receiver().WaitForLicenseKey("p1", TimeSpan.FromMilliseconds(1)).Result);

			// One call makes exactly one request, and the id is passed as the paramId query value.
			Assert.Equal("https://staging-licenses.localhost/api/v1/ReadyKeys?paramId=p1", Assert.Single(_server.Requests).AbsoluteUri);
		}

		[Fact]
		public void AutoActivation_SecondStartWhileWaiting_StartsNoSecondWait_StopEndsInOneFailure() {
			var service = new AutoActivationService(Receiver());
			var id = Guid.NewGuid();
			var outcomes = Outcomes(service);

			service.StartTryingToReceiveKey(id);
			// The second start uses the same id while the first wait runs. The single request
			// checked below shows that no second wait began.
			service.StartTryingToReceiveKey(id);
			// Stopped once the wait is under way (its first request made), not before it has begun.
			Assert.True(SpinWait.SpinUntil(() => _server.Requests.Count > 0, 10000));
			Thread.Sleep(500);
			service.StopTryingToReceiveKey();

			Assert.True(SpinWait.SpinUntil(() => outcomes.Count > 0, 10000));
			// This gives any extra failure time to arrive before exactly one is asserted.
			Thread.Sleep(300);
			Assert.Equal(new[] { "Failed" }, outcomes);
			Assert.EndsWith("paramId=" + id, Assert.Single(_server.Requests).Query);
			Assert.False(service.IsRunning);
		}

		[Fact]
		public void AutoActivation_Timeout_OneFailure() {
			var service = new AutoActivationService(Receiver());
			var outcomes = Outcomes(service);

			service.StartTryingToReceiveKey(Guid.NewGuid());
			// A stop scheduled 100 ms ahead ends the run with one failure and leaves the service
			// not running.
			service.StopTryingToReceiveKeyAfter(TimeSpan.FromMilliseconds(100));

			Assert.True(SpinWait.SpinUntil(() => outcomes.Count > 0, 10000));
			Thread.Sleep(300);
			Assert.Equal(new[] { "Failed" }, outcomes);
			Assert.False(service.IsRunning);
		}

		[Fact]
		public void AutoActivation_StopRightAfterStart_EndsInOneFailure_StopAndStartAgain_NewWaitKeepsRunning() {
			// Stopped at once, some runs (about one in fifty) before the wait has begun: Stop returns
			// and every run ends in one failure.
			var failures = 0;
			// 300 services, each started and then stopped at once. Interlocked keeps the shared
			// count exact when handlers run on other threads.
			for (var i = 0; i < 300; i++) {
				var quick = new AutoActivationService(Receiver());
				quick.KeyReceiveFailed += () => Interlocked.Increment(ref failures);
				quick.StartTryingToReceiveKey(Guid.NewGuid());
				quick.StopTryingToReceiveKey();
			}
			Assert.True(SpinWait.SpinUntil(() => failures == 300, 10000));

			// Stopped while waiting and started again at once: the old run ends and leaves the new one running.
			var service = new AutoActivationService(Receiver());
			var outcomes = Outcomes(service);
			service.StartTryingToReceiveKey(Guid.NewGuid());
			Thread.Sleep(300);
			service.StopTryingToReceiveKey();
			// This restarts right after the stop. Below, the first run's single failure arrives,
			// and IsRunning stays true, showing the old run's end did not stop the new one.
			service.StartTryingToReceiveKey(Guid.NewGuid());
			Assert.True(SpinWait.SpinUntil(() => outcomes.Count == 1, 10000));
			Thread.Sleep(300);
			Assert.True(service.IsRunning);

			// Stopping the second run gives the second failure.
			service.StopTryingToReceiveKey();
			Assert.True(SpinWait.SpinUntil(() => outcomes.Count == 2, 10000));
			Assert.Equal(new[] { "Failed", "Failed" }, outcomes);
		}

		private static List<string> Outcomes(AutoActivationService service) {
			var outcomes = new List<string>();
			// Handlers add under a lock because the events can be raised from background work.
			service.KeyReceived += key => { lock (outcomes) outcomes.Add("Key:" + key); };
			service.KeyReceiveFailed += () => { lock (outcomes) outcomes.Add("Failed"); };
			return outcomes;
		}
	}
}
