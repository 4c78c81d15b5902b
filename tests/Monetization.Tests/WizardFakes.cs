using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Analytics;
using Common;
using Common.Experiments.Tools;
using Common.Features;
using Common.Interfaces;
using Common.Services;
using Common.Tools;
using Common.Tools.License;
using Common.Tools.Web;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using Monetization.Services;
using Monetization.Services.AnalyticsSenders;
using Monetization.Services.KeyAutoActivation;
using Monetization.Services.ReactivateKey;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.ViewModels;
using Monetization.Wizards.Mega;

namespace Monetization.Tests.WizardTests {
	// The caller's parts, kept in memory and recording what the library asks of them.
	class WPack : IPack {
		public string InstalledKey;
		public readonly List<string> Activated = new List<string>();
		public bool IsInstalled => InstalledKey != null;
		public void Activate(string key) => Activated.Add(key);
		public License GetLicense() => new License(null, InstalledKey);
	}

	class WNavigator : INavigator {
		public readonly List<object> Navigated = new List<object>();
		public readonly List<object> Closed = new List<object>();
		public event Action<object> WindowShown;
		public void NavigateTo(object viewModel) { Navigated.Add(viewModel); WindowShown?.Invoke(viewModel); }
		public void CloseByInstance(object viewModel) => Closed.Add(viewModel);
		public IPackStateViewModel Container => Navigated.OfType<IPackStateViewModel>().Last();
	}

	class WExecutor : IExecutor {
		public void Execute(Action action) => action();
	}

	class WAnalytics : IAnalytics {
		public readonly List<object> Events = new List<object>();
		public void HandleEvent(AnalyticsEvent e) { lock (Events) Events.Add(e); }
		public long GetElapsedMillis() => 0;
		public int Count<T>() { lock (Events) return Events.OfType<T>().Count(); }
	}

	class WPayment : IPaymentSystem {
		public readonly List<PaymentInfo> Paid = new List<PaymentInfo>();
		public void Pay(PaymentInfo paymentInfo) => Paid.Add(paymentInfo);
	}

	class WLicenseChecker : ILicenseChecker {
		public readonly Dictionary<string, KeyValidationResult> Results = new Dictionary<string, KeyValidationResult>();
		public readonly List<string> Asked = new List<string>();
		public KeyValidationResult CheckKey(string key, bool online) {
			Asked.Add(key);
			return Results.TryGetValue(key, out var r) ? r : new KeyValidationResult(false, false, key, false, false, false, false, null);
		}
		public WLicenseChecker Valid(string key) {
			Results[key] = new KeyValidationResult(true, false, key, false, false, false, false, null);
			return this;
		}
	}

	class WDialog : INotifyDialogShower {
		public int Shown;
		public void Show() => Shown++;
	}

	class WCondition : IBusinessFeature {
		public bool Value = true;
		public bool IsApplicable() => Value;
	}

	class WNotifier : INotifier {
		public event Action<object> Notify;
		public void Raise(object payload) => Notify?.Invoke(payload);
	}

	class WOffers : IPackOffersFactory {
		public static readonly IOffer[] All = {
			new Offer(49.99m, Products.MegaPackEverywherePromoSaleDravoto2025, PackType.MegaPackEveryhwere, OfferType.UnlimitedOneYear, Currency.Usd),
			new Offer(9.99m, Products.MegaPackMonthlySubscription20240401, PackType.MegaPackEveryhwere, OfferType.UnlimitedOneMonth, Currency.Usd),
			new Offer(4.99m, Products.MegaPackOneWeekTrial20240401, PackType.MegaPackEveryhwere, OfferType.UnlimitedOneWeek, Currency.Usd)
		};
		public IEnumerable<IOffer> GetMegaPackEverywhereOffers(ISubscriptionPricesProvider subscriptionPricesProvider) => All;
	}

	class WPrices : ISubscriptionPricesProvider, IDiscountPriceProvider {
		public decimal GetDiscountPrice() => 19.99m;
		public int GetDiscount() => 60;
	}

	class WSenders : IOfferAnalyticsSender, IDiscountOfferAnalyticsSender {
		public void SendPaySelectedEvent(IOffer offer, string paymentSystem, string purchaseFormSource) { }
		public void SendShowDiscountOfferEvent(string packName, string purchaseFormSource) { }
	}

	class WParameters : IExtendablePaymentParametersBuilder {
		public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
		public void SetAdditionalParameter(string name, string value) => Values[name] = value;
		public void RemoveAdditionalParameter(string name) => Values.Remove(name);
	}

	class WTunnelMap : IOfferwallTunnelMap {
		public OfferwallTunnel Tunnel { get; set; } = OfferwallTunnel.Checkout;
		public void SetSource(MegaPackPurchaseFormSource source) { }
	}

	class WSurveyDetector : IFileCountSurveyDetector {
		public bool IsMultipleFilesSurveyDetect() => false;
	}

	class WEnvironment : IEnvironmentProvider {
		public ApplicationEnvironment GetEnvironment() => ApplicationEnvironment.Release;
	}

	class WRefusingHttp : IHttpClientFactory {
		public HttpClient CreateClient() => new HttpClient(new RefusingLicenseServerHandler());
	}

	/// <summary>A receiver whose key (null: none came) the test hands over, on a thread of its own.</summary>
	class WKeyReceiver : ILicenseKeyReceiver {
		private readonly TaskCompletionSource<string> _key = new TaskCompletionSource<string>();
		public string ParamId;
		public Task<string> WaitForLicenseKeyAsync(string paramId, CancellationToken cancellationToken) { ParamId = paramId; return _key.Task; }
		public void Deliver(string key) => new Thread(() => _key.SetResult(key)).Start();
	}

	/// <summary>The Mega Pack wizard factory joined as a program would join it.</summary>
	class MegaRig {
		public readonly WPack Pack = new WPack();
		public readonly WNavigator Navigator = new WNavigator();
		public readonly WLicenseChecker Checker = new WLicenseChecker();
		public readonly WDialog Dialog = new WDialog();
		public readonly WAnalytics Analytics = new WAnalytics();
		public readonly WPayment PayPal = new WPayment(), Card = new WPayment();
		public readonly WCondition Condition = new WCondition();
		public readonly WNotifier Notifier = new WNotifier();
		public readonly ApplicationSettings Settings = new ApplicationSettings();
		public readonly AutoActivationService AutoActivation;
		public readonly MegaPackEverywhereSellingWizardFactory Factory;

		public MegaRig(ILicenseKeyReceiver receiver = null) {
			var senders = new WSenders();
			AutoActivation = new AutoActivationService(receiver ?? new LicenseKeyReceiver(new WEnvironment(), new WRefusingHttp()));
			Factory = new MegaPackEverywhereSellingWizardFactory(Pack, Navigator, new WPrices(), new OfferCurrencyProvider("US"),
				new KeyValidationTextProvider("Thanks"), Checker, Dialog, new WExecutor(), null, Analytics, PayPal, Card, new WPayment(),
				new ReactivateKeyServiceFactory().WithAnalytics(Analytics).WithEnvironment(new WEnvironment()).Create(), Condition,
				new WOffers(), senders, new WParameters(), senders, AutoActivation, Settings, null, Notifier, new WTunnelMap(), null,
				new OfferFeatureProvider(new WSurveyDetector()));
		}

		public MegaPackEverywhereSellingWizard Create(MegaPackPurchaseFormSource source = MegaPackPurchaseFormSource.MainMenu) {
			return (MegaPackEverywhereSellingWizard)Factory.CreateInstance(source);
		}
	}
}
