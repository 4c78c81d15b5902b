/*
 * In-memory doubles of the interfaces the monetization library asks its host program for, plus
 * builders that join the library's real services as a program would. Recorders keep each call in
 * public lists or counters for assertions, while fixed and settable fakes return set values.
 * SwitchesReset puts back the process-wide split tests, offer switches and toggle variable a test
 * may change. Make builds offers, view models, key texts, validation results and whole UI
 * services. MegaPackWizardRig wires the Mega Pack wizard factory with every recorder exposed as a
 * public field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Analytics;
using Common;
using Common.DravotoDialogs;
using Common.Experiments.Tools;
using Common.Features;
using Common.Interfaces;
using Common.Services;
using Common.Tools;
using Common.Tools.License;
using Common.Tools.Web;
using Monetization.Model;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using Monetization.ResultHandlers;
using Monetization.Services;
using Monetization.Services.AnalyticsSenders;
using Monetization.Services.DesignProviders;
using Monetization.Services.KeyAutoActivation;
using Monetization.Services.ReactivateKey;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;
using Monetization.Services.WebOffer;
using Monetization.ViewModels;
using Monetization.Wizards.Mega;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Tests {
	/// <summary>Puts back the process-wide switches a test may set.</summary>
	public abstract class SwitchesReset : IDisposable {
		/// <summary>
		/// xUnit disposes a test class after each test. A derived class therefore starts every test
		/// with no split test added, both yearly offer switches and improved offers off, and no
		/// toggles named.
		/// </summary>
		public void Dispose() {
			SplitTests.Clear();
			Dravoto20XXOffers.Is2026OffersEnabled = false;
			Dravoto20XXOffers.Is2027OffersEnabled = false;
			ImprovedOffers.IsEnabled = false;
			// Null deletes the variable, which the toggle stub reads as no toggle enabled.
			Environment.SetEnvironmentVariable("MONETIZATION_TOGGLES", null);
		}
	}

	// The caller's parts, kept in memory and recording what the library asks of them.
	class MemoryPack : IPack {
		/// <summary>
		/// Null means not installed. Activate sets it, so IsInstalled turns true after the first
		/// activation.
		/// </summary>
		public string InstalledKey;
		/// <summary>
		/// Every key passed to Activate, in call order, repeats included.
		/// </summary>
		public readonly List<string> Activated = new List<string>();
		public bool IsInstalled => InstalledKey != null;
		public void Activate(string key) { Activated.Add(key); InstalledKey = key; }
		/// <summary>
		/// The checker is null; the stub License ignores it and only holds the key.
		/// </summary>
		public License GetLicense() => new License(null, InstalledKey);
	}

	/// <summary>
	/// Same behaviour as MemoryPack under a distinct type.
	/// </summary>
	class OtherPack : MemoryPack { }

	class RecordingNavigator : INavigator {
		/// <summary>
		/// Both lists keep every view model passed, in call order.
		/// </summary>
		public readonly List<object> Shown = new List<object>(), Closed = new List<object>();
		public event Action<object> WindowShown;
		/// <summary>
		/// Raises WindowShown synchronously inside NavigateTo, as if the window appeared at once.
		/// </summary>
		public void NavigateTo(object viewModel) { Shown.Add(viewModel); WindowShown?.Invoke(viewModel); }
		public void CloseByInstance(object viewModel) => Closed.Add(viewModel);
		/// <summary>
		/// The last pack-state container shown. Last throws InvalidOperationException when none was
		/// shown.
		/// </summary>
		public IPackStateViewModel Container => Shown.OfType<IPackStateViewModel>().Last();
	}

	class SynchronousExecutor : IExecutor {
		/// <summary>
		/// Runs the action at once on the calling thread, so work the library hands to the executor
		/// finishes before the call returns.
		/// </summary>
		public void Execute(Action action) => action();
	}

	class RecordingAnalytics : IAnalytics {
		private readonly List<AnalyticsEvent> _events = new List<AnalyticsEvent>();
		/// <summary>
		/// The lock keeps the list whole when events are raised from several threads.
		/// </summary>
		public void HandleEvent(AnalyticsEvent e) { lock (_events) _events.Add(e); }
		/// <summary>
		/// A fixed elapsed time, so any event value taken from it is predictable.
		/// </summary>
		public long GetElapsedMillis() => 4321;
		/// <summary>
		/// Counts recorded events assignable to T, derived records included.
		/// </summary>
		public int Count<T>() { lock (_events) return _events.OfType<T>().Count(); }
	}

	class RecordingPaymentSystem : IPaymentSystem {
		public readonly List<PaymentInfo> Paid = new List<PaymentInfo>();
		public void Pay(PaymentInfo paymentInfo) => Paid.Add(paymentInfo);
	}

	/// <summary>Refuses every key but those made valid; records each key asked about.</summary>
	class RecordingLicenseChecker : ILicenseChecker {
		private readonly HashSet<string> _valid = new HashSet<string>();
		public readonly List<string> Asked = new List<string>();
		public KeyValidationResult CheckKey(string key, bool online) {
			Asked.Add(key);
			// Only validity comes from the set. The key is never an e-mail, blacklisted, activated
			// or expired, and the null renewal counts as false, so a valid key also passes
			// CanAcceptKey.
			return new KeyValidationResult(_valid.Contains(key), false, key, false, false, false, false, null);
		}
		/// <summary>
		/// Returns this so several keys can be chained.
		/// </summary>
		public RecordingLicenseChecker Valid(string key) {
			_valid.Add(key);
			return this;
		}
	}

	class CountingDialogShower : INotifyDialogShower {
		public int Shown;
		/// <summary>
		/// Only counts the calls; nothing is displayed.
		/// </summary>
		public void Show() => Shown++;
	}

	class RecordingDravotoDialogShower : IDravotoDialogShower {
		/// <summary>
		/// Each Show is kept as a title, text and icon tuple, for assertions on the dialog content.
		/// </summary>
		public readonly List<(string Title, string Text, DravotoDialogIcon Icon)> Shown = new List<(string, string, DravotoDialogIcon)>();
		public void Show(string title, string text, DravotoDialogIcon icon) => Shown.Add((title, text, icon));
	}

	class SettableBusinessFeature : IBusinessFeature {
		/// <summary>
		/// Starts applicable; a test sets false to make the condition fail.
		/// </summary>
		public bool Value = true;
		public bool IsApplicable() => Value;
	}

	class ManualNotifier : INotifier {
		public event Action<object> Notify;
		/// <summary>
		/// Lets a test raise Notify by hand, synchronously on its own thread.
		/// </summary>
		public void Raise(object payload) => Notify?.Invoke(payload);
	}

	class FixedPackOffers : IPackOffersFactory {
		/// <summary>
		/// The same three Mega Pack Everywhere offers, yearly, monthly and weekly, at fixed US
		/// dollar prices.
		/// </summary>
		public static readonly IOffer[] All = {
			new Offer(49.99m, Products.MegaPackEverywherePromoSaleDravoto2025, PackType.MegaPackEveryhwere, OfferType.UnlimitedOneYear, Currency.Usd),
			new Offer(9.99m, Products.MegaPackMonthlySubscription20240401, PackType.MegaPackEveryhwere, OfferType.UnlimitedOneMonth, Currency.Usd),
			new Offer(4.99m, Products.MegaPackOneWeekTrial20240401, PackType.MegaPackEveryhwere, OfferType.UnlimitedOneWeek, Currency.Usd)
		};
		/// <summary>
		/// Ignores the price provider and always returns the same array.
		/// </summary>
		public IEnumerable<IOffer> GetMegaPackEverywhereOffers(ISubscriptionPricesProvider subscriptionPricesProvider) => All;
	}

	class FixedPrices : ISubscriptionPricesProvider, IDiscountPriceProvider {
		/// <summary>
		/// A fixed discount price of 19.99 and a discount of 60.
		/// </summary>
		public decimal GetDiscountPrice() => 19.99m;
		public int GetDiscount() => 60;
	}

	/// <summary>
	/// One object serves both sender interfaces and drops every event.
	/// </summary>
	class SilentAnalyticsSenders : IOfferAnalyticsSender, IDiscountOfferAnalyticsSender {
		public void SendPaySelectedEvent(IOffer offer, string paymentSystem, string purchaseFormSource) { }
		public void SendShowDiscountOfferEvent(string packName, string purchaseFormSource) { }
	}

	/// <summary>
	/// Accepts every parameter change and drops it.
	/// </summary>
	class IgnoredPaymentParameters : IExtendablePaymentParametersBuilder {
		public void SetAdditionalParameter(string name, string value) { }
		public void RemoveAdditionalParameter(string name) { }
	}

	class FixedPaymentParameters : IPaymentParametersBuilder {
		/// <summary>
		/// New dictionaries on each call: tunnel is menu and exp is b.
		/// </summary>
		public IDictionary<string, string> GetAdditionalParameters() => new Dictionary<string, string> { { "tunnel", "menu" } };
		public IDictionary<string, string> GetExperimentsParameters() => new Dictionary<string, string> { { "exp", "b" } };
	}

	class CheckoutTunnelMap : IOfferwallTunnelMap {
		/// <summary>
		/// Always the checkout tunnel; SetSource is ignored.
		/// </summary>
		public OfferwallTunnel Tunnel => OfferwallTunnel.Checkout;
		public void SetSource(MegaPackPurchaseFormSource source) { }
	}

	class NoSurveyDetector : IFileCountSurveyDetector {
		/// <summary>
		/// Never reports the multiple-files case.
		/// </summary>
		public bool IsMultipleFilesSurveyDetect() => false;
	}

	class FixedEnvironment : IEnvironmentProvider {
		/// <summary>
		/// Staging unless a test sets Value.
		/// </summary>
		public ApplicationEnvironment Value = ApplicationEnvironment.Staging;
		public ApplicationEnvironment GetEnvironment() => Value;
	}

	/// <summary>The caller's registry, in memory; both sessions share the values.</summary>
	class MemoryRegedit : IRegedit, IRegeditSession {
		public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
		/// <summary>
		/// Both session kinds return this same object, so a write in one is read back in the other.
		/// Dispose does nothing.
		/// </summary>
		public IRegeditSession OpenSession() => this;
		public IRegeditSession OpenReadonlySession() => this;
		public void SetValue(string name, string value) => Values[name] = value;
		/// <summary>
		/// A missing name gives the caller's default.
		/// </summary>
		public string GetValue(string name, string defaultValue) => Values.TryGetValue(name, out var v) ? v : defaultValue;
		public void Dispose() { }
	}

	class HandlerHttpClientFactory : IHttpClientFactory {
		private readonly HttpMessageHandler _handler;
		public HandlerHttpClientFactory(HttpMessageHandler handler) { _handler = handler; }
		/// <summary>
		/// Passing false keeps the shared handler alive when a client is disposed, so one handler
		/// serves every client and keeps its record.
		/// </summary>
		public HttpClient CreateClient() => new HttpClient(_handler, false);
	}

	/// <summary>The licence server stand-in, with each URI asked of it recorded.</summary>
	class RecordingRefusals : DelegatingHandler {
		public readonly List<Uri> Requests = new List<Uri>();
		/// <summary>
		/// The inner handler answers 403 to every request, so each call to the server fails after
		/// being recorded.
		/// </summary>
		public RecordingRefusals() : base(new RefusingLicenseServerHandler()) { }
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token) {
			// The lock keeps the list whole when requests arrive on several threads.
			lock (Requests) Requests.Add(request.RequestUri);
			return base.SendAsync(request, token);
		}
	}

	class RecordingUrlOpener : IUrlOpener {
		public readonly List<Uri> Opened = new List<Uri>();
		/// <summary>
		/// Records URIs instead of opening them.
		/// </summary>
		public void OpenUrl(Uri uri) => Opened.Add(uri);
	}

	class RecordingReactivateApi : IReactivateKeyApi {
		/// <summary>
		/// Set by the test before the call and returned as it is, null included.
		/// </summary>
		public ReactivateResponse Response;
		public string Key;
		/// <summary>
		/// Keeps only the last key asked about; the guid is ignored.
		/// </summary>
		public ReactivateResponse ReactivateKeyForMachine(string key, string guid) { Key = key; return Response; }
	}

	/// <summary>Every result handler the UI services take; each call is written to Calls as "Name:argument".</summary>
	class RecordingHandlers : IOfferResultHandler, IEnterKeyResultHandler, IAlreadyHaveKeyResultHandler, ISurveyHandler {
		/// <summary>
		/// Calls are kept in order, so one list can assert a whole sequence across the different
		/// handler interfaces.
		/// </summary>
		public readonly List<string> Calls = new List<string>();
		public void HandleClose() => Calls.Add("Close");
		public void HandleAlreadyHaveKey() => Calls.Add("AlreadyHaveKey");
		/// <summary>
		/// Records the offer type, not the offer.
		/// </summary>
		public void HandlePayWithPayPal(IOffer offer) => Calls.Add("PayPal:" + offer.Type);
		public void HandlePayWithCard(IOffer offer) => Calls.Add("Card:" + offer.Type);
		public void HandleKeyChanged(string key) => Calls.Add("KeyChanged:" + key);
		public void HandleEnteredKeyAccept(string key) => Calls.Add("Accept:" + key);
		public void HandleGetKeyLink() => Calls.Add("GetKey");
		public void HandleReactivateKeyLink(string key) => Calls.Add("Reactivate:" + key);
		public void HandleGetFreeKeyLink(string key) => Calls.Add("FreeKey:" + key);
		public void HandleShowDravoto2025Offer() => Calls.Add("Offer2025");
		public void HandleCancel() => Calls.Add("Cancel");
		/// <summary>
		/// Records the same text as HandleReactivateKeyLink, so Calls cannot tell the two apart.
		/// </summary>
		public void HandleReactivateKey(string key) => Calls.Add("Reactivate:" + key);
		public void HandleOk() => Calls.Add("SurveyOk");
	}

	class RecordingMegaWizard : RecordingHandlers, IMegaPackSellingWizard {
		/// <summary>
		/// Completed never fires; added handlers are dropped.
		/// </summary>
		public event Action Completed { add { } remove { } }
		public void HandlePayFromPrice(IOffer offer) => Calls.Add("PayFromPrice:" + offer.Type);
		/// <summary>
		/// Start does nothing, so only calls made directly on the handlers are recorded.
		/// </summary>
		public void Start() { }
	}

	static class Make {
		/// <summary>
		/// Prices rise by one from 10. For example, two types give offers at 10 and 11, all Mega
		/// Pack in US dollars.
		/// </summary>
		public static IOffer[] Offers(params OfferType[] types) =>
			types.Select((t, i) => (IOffer)new Offer(10m + i, Products.MegaPackEverywhere, PackType.MegaPack, t, Currency.Usd)).ToArray();

		/// <summary>
		/// Without texts, the Mega Pack Everywhere trial form texts are used. The tunnel is always
		/// checkout.
		/// </summary>
		public static OfferViewModel OfferVm(IEnumerable<IOffer> offers, IPackFormsTextProvider texts = null) =>
			new OfferViewModel(offers, texts ?? new MegaPackEverywhereTrialFormsTextProvider(), new OfferFeatureProvider(new NoSurveyDetector()), OfferwallTunnel.Checkout);

		/// <summary>Key texts that read as their own names.</summary>
		public static AlreadyHaveKeyTextProviderDravoto2026 KeyTexts() =>
			new AlreadyHaveKeyTextProviderDravoto2026("Title", "Instructions", "ThankYou", "Illegal", "OtherPc", "ThisPc", "Unsuccessful", "KeyOrEmail", "Expired", "OK", 9.99m, "$");

		/// <summary>Key texts as the program builds them for a pack, each naming itself.</summary>
		public static AlreadyHaveKeyTextProvider SalePackKeyTexts() => new AlreadyHaveKeyTextProvider("title", "instructions", "thanks for %PackName%", "illegal",
			"other pc", "this pc", "unsuccessful", "key or mail", "expired", "ok") { PackName = "Sale Pack" };

		/// <summary>Flags: v valid, m e-mail, b blacklisted, o on other PC, t on this PC, e expired, r renewal.</summary>
		public static KeyValidationResult Result(string flags, string key = "KEY-1") =>
			new KeyValidationResult(flags.Contains('v'), flags.Contains('m'), key, flags.Contains('b'), flags.Contains('o'), flags.Contains('t'), flags.Contains('e'), flags.Contains('r'));

		/// <summary>
		/// Fresh user and session ids on every call, with a German culture; IsSurveyAlreadyShown
		/// stays false.
		/// </summary>
		public static ApplicationSettings Settings() => new ApplicationSettings {
			UserID = Guid.NewGuid(), SessionId = Guid.NewGuid(), CurrentApplicationShortName = "FVC",
			CurrentApplication = ApplicationName.Fvc, TargetedVersion = "3.1", Culture = "de-DE"
		};

		/// <summary>The web price page as the program joins it, opened through opener.</summary>
		public static WebOfferService WebOffer(IUrlOpener opener, ApplicationSettings settings, ApplicationEnvironment environment = ApplicationEnvironment.Staging) =>
			new WebOfferService(new SynchronousExecutor(), opener, new WebOfferLinkGenerator(new WebOfferUriProvider(new FixedEnvironment { Value = environment }),
				new WebOfferDataProvider(5123, settings, new GeoIpData { Country = "DE", City = "Bonn" }, new FixedPaymentParameters(),
					new DateTime(2024, 3, 9, 12, 0, 0, DateTimeKind.Utc), new RecordingAnalytics())));

		/// <summary>The Mega Pack sale screens as the library joins them, with or without a discount offer.</summary>
		public static PackSaleUiService Ui(INavigator navigator, bool withDiscount = true) {
			// One forms text provider serves both the discount factory and the view-model factory.
			var forms = new MegaPackEverywhereTrialFormsTextProvider();
			// When withDiscount is false, DiscountOfferViewModelFactory.GetStub takes the place of
			// the 5 dollar Everywhere deal.
			var discounts = withDiscount
				? new DiscountOfferViewModelFactory(new Offer(5m, Products.MegaPackEverywhere, PackType.MegaPack, OfferType.Everywhere, Currency.Usd), new GiraffeOfferTextProvider("Deal", 50, 5m, "$"), forms)
				: DiscountOfferViewModelFactory.GetStub();
			// Two offers, yearly at 10 and monthly at 11, as Make.Offers prices them.
			var factory = new PackViewModelsFactory(new KeyValidationTextProvider("ThankYou"), forms, new MegaPackEverywhereOfferDesignProvider(), discounts,
				Offers(OfferType.UnlimitedOneYear, OfferType.UnlimitedOneMonth), null, new OfferFeatureProvider(new NoSurveyDetector()), new CheckoutTunnelMap(), false);
			return new PackSaleUiService(factory, navigator, null);
		}
	}

	/// <summary>The Mega Pack wizard factory joined as a program would join it.</summary>
	class MegaPackWizardRig {
		/// <summary>
		/// Every recorder is a public field, so a test can set inputs and inspect results around
		/// the wizard it creates.
		/// </summary>
		public readonly MemoryPack Pack = new MemoryPack();
		public readonly RecordingNavigator Navigator = new RecordingNavigator();
		public readonly RecordingLicenseChecker Checker = new RecordingLicenseChecker();
		public readonly CountingDialogShower Dialog = new CountingDialogShower();
		public readonly RecordingAnalytics Analytics = new RecordingAnalytics();
		/// <summary>
		/// Separate recorders for PayPal and card, so a test can tell which system was paid. A
		/// third recorder is passed to the factory but not exposed.
		/// </summary>
		public readonly RecordingPaymentSystem PayPal = new RecordingPaymentSystem(), Card = new RecordingPaymentSystem();
		public readonly SettableBusinessFeature Condition = new SettableBusinessFeature();
		public readonly ManualNotifier Notifier = new ManualNotifier();
		/// <summary>
		/// An empty settings object handed to the factory; a test can set its values before
		/// creating a wizard.
		/// </summary>
		public readonly ApplicationSettings Settings = new ApplicationSettings();
		/// <summary>
		/// Every licence-server request from auto activation passes through this recorder and gets
		/// a 403.
		/// </summary>
		public readonly RecordingRefusals Server = new RecordingRefusals();
		public readonly AutoActivationService AutoActivation;
		public readonly MegaPackEverywhereSellingWizardFactory Factory;

		public MegaPackWizardRig(IWebOfferService webOffer = null) {
			var senders = new SilentAnalyticsSenders();
			// The Release environment is used both for receiving keys and for reactivation.
			var release = new FixedEnvironment { Value = ApplicationEnvironment.Release };
			// The key receiver gets a client factory over the shared recording handler.
			AutoActivation = new AutoActivationService(new LicenseKeyReceiver(release, new HandlerHttpClientFactory(Server)));
			// Analytics and the payment recorders are passed in, so their records show what the
			// wizard did. webOffer stays null unless a test supplies one.
			Factory = new MegaPackEverywhereSellingWizardFactory(Pack, Navigator, new FixedPrices(), new OfferCurrencyProvider("US"),
				new KeyValidationTextProvider("Thanks"), Checker, Dialog, new SynchronousExecutor(), null, Analytics, PayPal, Card, new RecordingPaymentSystem(),
				new ReactivateKeyServiceFactory().WithAnalytics(Analytics).WithEnvironment(release).Create(), Condition,
				new FixedPackOffers(), senders, new IgnoredPaymentParameters(), senders, AutoActivation, Settings, null, Notifier, new CheckoutTunnelMap(), webOffer,
				new OfferFeatureProvider(new NoSurveyDetector()));
		}

		/// <summary>
		/// Each call makes a new wizard for the given source, the main menu by default. The cast
		/// throws if the factory returns another type.
		/// </summary>
		public MegaPackEverywhereSellingWizard Create(MegaPackPurchaseFormSource source = MegaPackPurchaseFormSource.MainMenu) {
			return (MegaPackEverywhereSellingWizard)Factory.CreateInstance(source);
		}
	}
}
