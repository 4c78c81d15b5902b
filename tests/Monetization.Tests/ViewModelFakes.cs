using System;
using System.Collections.Generic;
using System.Linq;
using Common.Services;
using Common.Tools;
using Monetization.Payments;
using Monetization.ResultHandlers;
using Monetization.Services;
using Monetization.Services.DesignProviders;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;
using Monetization.ViewModels;
using Monetization.Wizards.Mega;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Tests.Screens
{
    /// <summary>
    /// Puts back the process-wide switches a test may set.
    /// </summary>
    public abstract class SwitchesReset : IDisposable
    {
        public void Dispose()
        {
            SplitTests.Clear();
            Dravoto20XXOffers.Is2026OffersEnabled = false;
            Dravoto20XXOffers.Is2027OffersEnabled = false;
            ImprovedOffers.IsEnabled = false;
            Environment.SetEnvironmentVariable("MONETIZATION_TOGGLES", null);
        }
    }

    public class NoSurvey : IFileCountSurveyDetector
    {
        public bool IsMultipleFilesSurveyDetect() => false;
    }

    public class CheckoutTunnel : IOfferwallTunnelMap
    {
        public OfferwallTunnel Tunnel => OfferwallTunnel.Checkout;
        public void SetSource(MegaPackPurchaseFormSource source) { }
    }

    public class RecordingNavigator : INavigator
    {
        public readonly List<object> Shown = new List<object>();
        public readonly List<object> Closed = new List<object>();
        public event Action<object> WindowShown { add { } remove { } }
        public void NavigateTo(object viewModel) => Shown.Add(viewModel);
        public void CloseByInstance(object viewModel) => Closed.Add(viewModel);
    }

    /// <summary>
    /// Records each call handed on by a UI service as "Name:argument".
    /// </summary>
    public class RecordingHandlers : IOfferResultHandler, IEnterKeyResultHandler, ISurveyHandler
    {
        public readonly List<string> Calls = new List<string>();
        public void HandleClose() => Calls.Add("Close");
        public void HandleAlreadyHaveKey() => Calls.Add("AlreadyHaveKey");
        public void HandlePayWithPayPal(IOffer offer) => Calls.Add("PayPal:" + offer.Type);
        public void HandlePayWithCard(IOffer offer) => Calls.Add("Card:" + offer.Type);
        public void HandleKeyChanged(string key) => Calls.Add("KeyChanged:" + key);
        public void HandleEnteredKeyAccept(string key) => Calls.Add("Accept:" + key);
        public void HandleGetKeyLink() => Calls.Add("GetKey");
        public void HandleReactivateKeyLink(string key) => Calls.Add("Reactivate:" + key);
        public void HandleGetFreeKeyLink(string key) => Calls.Add("FreeKey:" + key);
        public void HandleOk() => Calls.Add("SurveyOk");
    }

    public class RecordingMegaWizard : RecordingHandlers, IMegaPackSellingWizard
    {
        public event Action Completed { add { } remove { } }
        public void HandlePayFromPrice(IOffer offer) => Calls.Add("PayFromPrice:" + offer.Type);
        public void Start() { }
    }

    public static class Make
    {
        public static IOffer[] Offers(params OfferType[] types) =>
            types.Select((t, i) => (IOffer)new Offer(10m + i, Products.MegaPackEverywhere, PackType.MegaPack, t, Currency.Usd)).ToArray();

        public static OfferViewModel OfferVm(IEnumerable<IOffer> offers, IPackFormsTextProvider texts = null) =>
            new OfferViewModel(offers, texts ?? new MegaPackEverywhereTrialFormsTextProvider(), new OfferFeatureProvider(new NoSurvey()), OfferwallTunnel.Checkout);

        /// <summary>
        /// Key texts that read as their own names.
        /// </summary>
        public static AlreadyHaveKeyTextProviderDravoto2026 KeyTexts() =>
            new AlreadyHaveKeyTextProviderDravoto2026("Title", "Instructions", "ThankYou", "Illegal", "OtherPc", "ThisPc", "Unsuccessful", "KeyOrEmail", "Expired", "OK", 9.99m, "$");

        /// <summary>
        /// Flags: v valid, m e-mail, b blacklisted, o on other PC, t on this PC, e expired, r renewal.
        /// </summary>
        public static KeyValidationResult Result(string flags, string key = "KEY-1") =>
            new KeyValidationResult(flags.Contains('v'), flags.Contains('m'), key, flags.Contains('b'), flags.Contains('o'), flags.Contains('t'), flags.Contains('e'), flags.Contains('r'));

        /// <summary>
        /// The Mega Pack sale screens as the library joins them, with or without a discount offer.
        /// </summary>
        public static PackSaleUiService Ui(INavigator navigator, bool withDiscount = true)
        {
            var forms = new MegaPackEverywhereTrialFormsTextProvider();
            var discounts = withDiscount
                ? new DiscountOfferViewModelFactory(new Offer(5m, Products.MegaPackEverywhere, PackType.MegaPack, OfferType.Everywhere, Currency.Usd), new GiraffeOfferTextProvider("Deal", 50, 5m, "$"), forms)
                : DiscountOfferViewModelFactory.GetStub();
            var factory = new PackViewModelsFactory(new KeyValidationTextProvider("ThankYou"), forms, new MegaPackEverywhereOfferDesignProvider(), discounts,
                Offers(OfferType.UnlimitedOneYear, OfferType.UnlimitedOneMonth), null, new OfferFeatureProvider(new NoSurvey()), new CheckoutTunnel(), false);
            return new PackSaleUiService(factory, navigator, null);
        }
    }
}
