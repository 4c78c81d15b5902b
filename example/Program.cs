/*
 * Runs the Mega Pack Everywhere sale wizard from the console. Main builds the wizard factory from
 * small console and in-memory implementations of its dependencies, creates the wizard for the
 * main-menu source and starts it. ConsoleNavigator keeps the last pack-state view model it was
 * handed. Main then drives that container directly: it picks the lifetime offer, presses pay with
 * card, types the key given as the first argument and closes. ScreenOf names the visible step, so
 * each navigation prints where the flow stands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Analytics;
using Common;
using Common.Experiments.Tools;
using Common.Features;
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
using Monetization.Services.TextProviders.PackInstalled;
using Monetization.ViewModels;
using Monetization.Wizards.Mega;

namespace Example
{
    /// <summary>
    /// Acts as the program that uses the library: hands the Mega Pack wizard factory its parts, starts
    /// the wizard and then plays the user on the view models the navigator received.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // With no argument, the empty string is typed as the key.
            var key = args.Length > 0 ? args[0] : string.Empty;
            var navigator = new ConsoleNavigator();
            var currencyProvider = new OfferCurrencyProvider("DE");
            var analytics = new ConsoleAnalytics();
            var environment = new ReleaseEnvironment();
            // One currency provider is shared by all three payment systems, so every printed
            // checkout shows the currency it reports. The two Senders arguments are separate
            // instances.
            var factory = new MegaPackEverywhereSellingWizardFactory(
                new MemoryPack(), navigator, new Prices(), currencyProvider,
                new KeyValidationTextProvider("Thank you, your Mega Pack is activated."),
                new KeyRefusingLicenseChecker(),
                new NotifyDialogShowerFactory().CreateNotifyDialogShower(new MegaPackInstalledTextProvider()),
                new SynchronousExecutor(), null, analytics,
                new ConsolePaymentSystem("PayPal", currencyProvider), new ConsolePaymentSystem("Card", currencyProvider),
                new ConsolePaymentSystem("Paddle", currencyProvider),
                new ReactivateKeyServiceFactory().WithAnalytics(analytics).WithEnvironment(environment).Create(),
                new DiscountCondition(), new MegaPackOffers(), new Senders(), new PaymentParameters(), new Senders(),
                new AutoActivationService(new LicenseKeyReceiver(environment, new LicenseServerClients())),
                new ApplicationSettings(), null, null, new TunnelMap(), null,
                new OfferFeatureProvider(new NoFileCountSurvey()));

            // The source is fixed to MainMenu, which TunnelMap maps to the Dravoto tunnel, as it
            // does every source other than Banner.
            var wizard = factory.CreateInstance(MegaPackPurchaseFormSource.MainMenu);
            wizard.Completed += () => Console.WriteLine("Wizard completed");
            wizard.Start();

            // Container stays null until NavigateTo receives an IPackStateViewModel, so these
            // reads depend on the wizard having navigated to one during Start.
            var container = navigator.Container;
            var offers = container.OfferViewModel;
            // UnlimitedLifetime is the 59.95 USD offer listed by MegaPackOffers, and it is
            // selected before the card command runs.
            offers.SelectedOfferType = OfferType.UnlimitedLifetime;
            offers.PayWithCardCommand.Execute(null);
            Console.WriteLine($"Screen: {ScreenOf(container)}");

            container.EnterKeyViewModel.Key = key;
            Console.WriteLine($"Licence check for '{key}': {container.EnterKeyViewModel.Text}");

            container.CloseCommand.Execute(null);
        }

        private static string ScreenOf(IPackStateViewModel container)
        {
            // Array order decides the answer: the first visible view model wins. First throws
            // InvalidOperationException when none of the five is visible.
            var states = new IViewModelWithVisibility[] { container.OfferViewModel, container.SurveyAfterOfferViewModel, container.DiscountOfferViewModel, container.EnterKeyViewModel, container.WaitingKeyViewModel };
            return states.First(s => s.IsVisible).GetType().Name;
        }

        private class ConsoleNavigator : INavigator
        {
            public IPackStateViewModel Container { get; private set; }
            public event Action<object> WindowShown;

            /// <summary>
            /// The as-cast with ?? keeps the previous container when a view model of another kind
            /// is shown, so Main can still reach the pack screens. WindowShown is raised only after
            /// the line is printed.
            /// </summary>
            public void NavigateTo(object viewModel)
            {
                Container = viewModel as IPackStateViewModel ?? Container;
                Console.WriteLine($"Navigator shows {viewModel.GetType().Name}: {(Container != null ? ScreenOf(Container) : string.Empty)}");
                WindowShown?.Invoke(viewModel);
            }

            public void CloseByInstance(object viewModel) => Console.WriteLine($"Navigator closes {viewModel.GetType().Name}");
        }

        /// <summary>
        /// The pack counts as installed once Activate has stored a non-null key. GetLicense wraps
        /// whatever key is stored, which is null before activation.
        /// </summary>
        private class MemoryPack : IPack
        {
            private string _key;
            public bool IsInstalled => _key != null;
            public void Activate(string key) => _key = key;
            public License GetLicense() => new License(null, _key);
        }

        /// <summary>Accepts no key: it can tell an e-mail from a key and nothing more.</summary>
        private class KeyRefusingLicenseChecker : ILicenseChecker
        {
            /// <summary>
            /// Only the second flag varies: it is true when the key contains '@'. Every other flag
            /// is false and the last value is null.
            /// </summary>
            public KeyValidationResult CheckKey(string key, bool online) =>
                new KeyValidationResult(false, key.Contains("@"), key, false, false, false, false, null);
        }

        /// <summary>Prints the checkout it would open; it never reports a payment.</summary>
        private class ConsolePaymentSystem : IPaymentSystem
        {
            private readonly string _name;
            private readonly IOfferCurrencyProvider _currencyProvider;

            public ConsolePaymentSystem(string name, IOfferCurrencyProvider currencyProvider)
            {
                _name = name;
                _currencyProvider = currencyProvider;
            }

            /// <summary>
            /// The sign comes from the shared currency provider, not from the offer, because IOffer
            /// exposes no currency. For the lifetime offer the line reads 'Card checkout opened for
            /// UnlimitedLifetime (MegaPackEverywhere): 59.95', using the current culture's decimal
            /// separator, then that sign.
            /// </summary>
            public void Pay(PaymentInfo paymentInfo) =>
                Console.WriteLine($"{_name} checkout opened for {paymentInfo.Offer.Type} ({paymentInfo.Offer.Product}): {paymentInfo.Offer.TotalPrice} {_currencyProvider.GetCurrency().ToCurrencySign()}");
        }

        private class ConsoleAnalytics : IAnalytics
        {
            public void HandleEvent(AnalyticsEvent e) => Console.WriteLine($"Analytics: {e.GetType().Name}");
            public long GetElapsedMillis() => 0;
        }

        private class MegaPackOffers : IPackOffersFactory
        {
            /// <summary>
            /// Returns three fixed USD offers and ignores the prices provider, so every call gives
            /// the same list in a new array.
            /// </summary>
            public IEnumerable<IOffer> GetMegaPackEverywhereOffers(ISubscriptionPricesProvider subscriptionPricesProvider) => new[]
            {
                new Offer(9.95m, Products.MegaPackEverywhere, PackType.MegaPackEveryhwere, OfferType.UnlimitedOneMonth, Currency.Usd),
                new Offer(39.95m, Products.MegaPackEverywhere, PackType.MegaPackEveryhwere, OfferType.UnlimitedOneYear, Currency.Usd),
                new Offer(59.95m, Products.MegaPackEverywhere, PackType.MegaPackEveryhwere, OfferType.UnlimitedLifetime, Currency.Usd),
            };
        }

        /// <summary>
        /// Both price interfaces are answered with fixed values: a discount price of 29.95 and a
        /// discount of 50.
        /// </summary>
        private class Prices : ISubscriptionPricesProvider, IDiscountPriceProvider
        {
            public decimal GetDiscountPrice() => 29.95m;
            public int GetDiscount() => 50;
        }

        /// <summary>
        /// Both methods do nothing, so every offer analytics event sent through these senders is
        /// dropped.
        /// </summary>
        private class Senders : IOfferAnalyticsSender, IDiscountOfferAnalyticsSender
        {
            public void SendPaySelectedEvent(IOffer offer, string paymentSystem, string purchaseFormSource) { }
            public void SendShowDiscountOfferEvent(string packName, string purchaseFormSource) { }
        }

        private class PaymentParameters : IExtendablePaymentParametersBuilder
        {
            private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();
            /// <summary>
            /// Setting an existing name overwrites its value, and removing an absent name does
            /// nothing. The stored parameters are never read here.
            /// </summary>
            public void SetAdditionalParameter(string name, string value) => _parameters[name] = value;
            public void RemoveAdditionalParameter(string name) => _parameters.Remove(name);
        }

        private class TunnelMap : IOfferwallTunnelMap
        {
            public OfferwallTunnel Tunnel { get; private set; }
            /// <summary>
            /// Before the first call, Tunnel holds the enum's default value.
            /// </summary>
            public void SetSource(MegaPackPurchaseFormSource source) =>
                Tunnel = source == MegaPackPurchaseFormSource.Banner ? OfferwallTunnel.Banner : OfferwallTunnel.Dravoto;
        }

        /// <summary>The licence server stand-in: it refuses every request.</summary>
        private class LicenseServerClients : IHttpClientFactory
        {
            /// <summary>
            /// Each call builds a new HttpClient around a new RefusingLicenseServerHandler, so no
            /// client or handler is shared between requests.
            /// </summary>
            public HttpClient CreateClient() => new HttpClient(new RefusingLicenseServerHandler());
        }

        private class SynchronousExecutor : IExecutor
        {
            /// <summary>
            /// Runs the action at once on the calling thread. A state machine built with this
            /// executor therefore raises its events inside Fire, before Fire returns.
            /// </summary>
            public void Execute(Action action) => action();
        }

        private class ReleaseEnvironment : IEnvironmentProvider
        {
            /// <summary>
            /// The same Release environment is given to the reactivation service and to the licence
            /// key receiver.
            /// </summary>
            public ApplicationEnvironment GetEnvironment() => ApplicationEnvironment.Release;
        }

        private class DiscountCondition : IBusinessFeature
        {
            public bool IsApplicable() => false;
        }

        private class NoFileCountSurvey : IFileCountSurveyDetector
        {
            public bool IsMultipleFilesSurveyDetect() => false;
        }
    }
}
