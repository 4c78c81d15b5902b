using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Analytics;
using Common.DravotoDialogs;
using Common.Services;
using Common.Tools;
using Common.Tools.License;
using Monetization.Model;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.ResultHandlers;
using Monetization.Services.ReactivateKey;
using Monetization.Services.TextProviders;

namespace Monetization.Tests.ServiceTests {
	/// <summary>The caller's registry, in memory; both sessions share the values.</summary>
	class MemoryRegedit : IRegedit, IRegeditSession {
		public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
		public IRegeditSession OpenSession() => this;
		public IRegeditSession OpenReadonlySession() => this;
		public void SetValue(string name, string value) => Values[name] = value;
		public string GetValue(string name, string defaultValue) => Values.TryGetValue(name, out var v) ? v : defaultValue;
		public void Dispose() { }
	}

	class Env : IEnvironmentProvider {
		public ApplicationEnvironment Value = ApplicationEnvironment.Staging;
		public ApplicationEnvironment GetEnvironment() => Value;
	}

	class HttpFactory : Common.Tools.Web.IHttpClientFactory {
		private readonly HttpMessageHandler _handler;
		public HttpFactory(HttpMessageHandler handler) { _handler = handler; }
		public HttpClient CreateClient() => new HttpClient(_handler, false);
	}

	/// <summary>The licence server: refuses (403) the first Refusals requests, then answers Answer; records each URI.</summary>
	class KeyServer : HttpMessageHandler {
		public int Refusals = int.MaxValue;
		public string Answer = "";
		public bool Throw;
		public readonly List<Uri> Requests = new List<Uri>();
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token) {
			lock (Requests) Requests.Add(request.RequestUri);
			if (Throw) throw new HttpRequestException("down");
			return Task.FromResult(Requests.Count <= Refusals ? new HttpResponseMessage(HttpStatusCode.Forbidden) : new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Answer) });
		}
	}

	class UrlOpener : Common.Tools.Web.IUrlOpener {
		public readonly List<Uri> Opened = new List<Uri>();
		public void OpenUrl(Uri uri) => Opened.Add(uri);
	}

	class InlineExecutor : IExecutor {
		public void Execute(Action action) => action();
	}

	class Dialogs : IDravotoDialogShower {
		public readonly List<(string Title, string Text, DravotoDialogIcon Icon)> Shown = new List<(string, string, DravotoDialogIcon)>();
		public void Show(string title, string text, DravotoDialogIcon icon) => Shown.Add((title, text, icon));
	}

	class Sink : IAnalytics {
		public readonly List<AnalyticsEvent> Events = new List<AnalyticsEvent>();
		public void HandleEvent(AnalyticsEvent e) => Events.Add(e);
		public long GetElapsedMillis() => 4321;
	}

	class ReactivateApi : IReactivateKeyApi {
		public ReactivateResponse Response;
		public string Key;
		public ReactivateResponse ReactivateKeyForMachine(string key, string guid) { Key = key; return Response; }
	}

	class PaymentParams : IPaymentParametersBuilder {
		public IDictionary<string, string> GetAdditionalParameters() => new Dictionary<string, string> { { "tunnel", "menu" } };
		public IDictionary<string, string> GetExperimentsParameters() => new Dictionary<string, string> { { "exp", "b" } };
	}

	class Pack : IPack {
		public bool IsInstalled { get; set; }
		public string ActivatedWith;
		public void Activate(string key) { ActivatedWith = key; IsInstalled = true; }
		public License GetLicense() => new License(null, ActivatedWith);
	}

	class OtherPack : Pack { }

	class Navigator : INavigator {
		public readonly List<object> Shown = new List<object>(), Closed = new List<object>();
		public void NavigateTo(object viewModel) => Shown.Add(viewModel);
		public void CloseByInstance(object viewModel) => Closed.Add(viewModel);
		public event Action<object> WindowShown { add { } remove { } }
	}

	/// <summary>Every result handler the UI services take; each call is written to Calls.</summary>
	class Handler : IOfferResultHandler, IEnterKeyResultHandler, IAlreadyHaveKeyResultHandler {
		public readonly List<string> Calls = new List<string>();
		public void HandleClose() => Calls.Add("Close");
		public void HandleAlreadyHaveKey() => Calls.Add("AlreadyHaveKey");
		public void HandlePayWithPayPal(IOffer offer) => Calls.Add("PayPal:" + offer.TotalPrice);
		public void HandlePayWithCard(IOffer offer) => Calls.Add("Card:" + offer.TotalPrice);
		public void HandleKeyChanged(string key) => Calls.Add("KeyChanged:" + key);
		public void HandleEnteredKeyAccept(string key) => Calls.Add("Accept:" + key);
		public void HandleGetKeyLink() => Calls.Add("GetKey");
		public void HandleReactivateKeyLink(string key) => Calls.Add("Reactivate:" + key);
		public void HandleGetFreeKeyLink(string key) => Calls.Add("FreeKey:" + key);
		public void HandleShowDravoto2025Offer() => Calls.Add("Offer2025");
		public void HandleCancel() => Calls.Add("Cancel");
		public void HandleReactivateKey(string key) => Calls.Add("Reactivate:" + key);
	}

	static class Keys {
		/// <summary>Key texts as the program builds them, each naming itself.</summary>
		public static AlreadyHaveKeyTextProvider Texts() => new AlreadyHaveKeyTextProvider("title", "instructions", "thanks for %PackName%", "illegal",
			"other pc", "this pc", "unsuccessful", "key or mail", "expired", "ok") { PackName = "Sale Pack" };

		public static KeyValidationResult Result(string key, bool valid = true, bool blackListed = false, bool otherPc = false, bool thisPc = false, bool expired = false) =>
			new KeyValidationResult(valid, false, key, blackListed, otherPc, thisPc, expired, null);
	}
}
