/*
 * Builds a complete MegaPack Everywhere selling wizard for each purchase-form source. Each call
 * records the source in the offerwall tunnel map, then reads the two seasonal split-test flags to
 * choose the design, the form texts, the discount texts and the sale product. It builds the
 * regular offers and one discount offer, and stacks view-model factories, a UI service, a fresh
 * state machine and the wizard on top of each other. The injected services are shared by every
 * wizard this factory creates. The per-call objects belong to the one instance they are built for.
 * When a seasonal flag is on and the source is the main-menu discount button, the wizard is set to
 * open directly at the discount checkout.
 */
using System.Collections.Generic;
using System.Linq;
using Analytics;
using Common;
using Common.Experiments.Tools;
using Common.Features;
using Common.DravotoDialogs;
using Common.Interfaces;
using Common.Models;
using Common.Services;
using Common.Tools;
using Common.Tools.License;
using Monetization.Packs;
using Monetization.Packs.Mega;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using Monetization.Resources;
using Monetization.Services;
using Monetization.Services.AnalyticsSenders;
using Monetization.Services.DesignProviders;
using Monetization.Services.KeyAutoActivation;
using Monetization.Services.ReactivateKey;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;
using Monetization.Services.WebOffer;

namespace Monetization.Wizards.Mega {
	public class MegaPackEverywhereSellingWizardFactory : IMegaPackSellingWizardFactory {
		private readonly IPack _megaPack;
		private readonly INavigator _navigator;
		private readonly ISubscriptionPricesProvider _subscriptionPricesProvider;
		private readonly IOfferCurrencyProvider _offerCurrencyProvider;
		private readonly IKeyValidationTextProvider _keyValidationTextProvider;
		private readonly ILicenseChecker _megaPackLicenseChecker;
		private readonly INotifyDialogShower _dialogShower;
		private readonly IExecutor _asyncExecutor;
		private readonly IKeyActivationStatisticsSender _keyActivationStatisticsSender;
		private readonly IAnalytics _analytics;
		private readonly IPaymentSystem _payPalPaymentSystem;
		private readonly IPaymentSystem _fastSpringPaymentSystem;
		private readonly IPaymentSystem _paddlePaymentSystem;
		private readonly IReactivateKeyService _reactivateKeyService;
		/// <summary>
		/// Not read here; it is passed unchanged into every wizard created.
		/// </summary>
		private readonly IBusinessFeature _giraffeDisplayCondition;
		private readonly IPackOffersFactory _packOffersFactory;
		private readonly IOfferAnalyticsSender _offerAnalyticsSender;
		private readonly IExtendablePaymentParametersBuilder _paymentsParametersBuilder;
		private readonly IDiscountOfferAnalyticsSender _discountOfferAnalyticsSender;
		private readonly IAutoActivationService _autoActivationService;
		private readonly ApplicationSettings _applicationSettings;
		private readonly IPaymentSessionIdProvider _paymentSessionIdProvider;
		private readonly INotifier _succeededPurchaseObserver;
		private readonly IOfferwallTunnelMap _offerwallTunnelMap;
		private readonly IWebOfferService _webOfferService;
		private readonly IOfferFeatureProvider _offerFeatureProvider;

		public MegaPackEverywhereSellingWizardFactory(
			IPack megaPack,
			INavigator navigator,
			ISubscriptionPricesProvider subscriptionPricesProvider,
			IOfferCurrencyProvider offerCurrencyProvider,
			IKeyValidationTextProvider keyValidationTextProvider,
			ILicenseChecker megaPackLicenseChecker,
			INotifyDialogShower dialogShower,
			IExecutor asyncExecutor,
			IKeyActivationStatisticsSender keyActivationStatisticsSender,
			IAnalytics analytics,
			IPaymentSystem payPalPaymentSystem,
			IPaymentSystem fastSpringPaymentSystem,
			IPaymentSystem paddlePaymentSystem,
			IReactivateKeyService reactivateKeyService,
			IBusinessFeature giraffeDisplayCondition,
			IPackOffersFactory packOffersFactory,
			IOfferAnalyticsSender offerAnalyticsSender,
			IExtendablePaymentParametersBuilder paymentsParametersBuilder,
			IDiscountOfferAnalyticsSender discountOfferAnalyticsSender,
			IAutoActivationService autoActivationService,
			ApplicationSettings applicationSettings,
			IPaymentSessionIdProvider paymentSessionIdProvider,
			INotifier succeededPurchaseObserver,
			IOfferwallTunnelMap offerwallTunnelMap,
			IWebOfferService webOfferService,
			IOfferFeatureProvider offerFeatureProvider) {
			_megaPack = megaPack;
			_navigator = navigator;
			_subscriptionPricesProvider = subscriptionPricesProvider;
			_offerCurrencyProvider = offerCurrencyProvider;
			_keyValidationTextProvider = keyValidationTextProvider;
			_megaPackLicenseChecker = megaPackLicenseChecker;
			_dialogShower = dialogShower;
			_asyncExecutor = asyncExecutor;
			_keyActivationStatisticsSender = keyActivationStatisticsSender;
			_analytics = analytics;
			_payPalPaymentSystem = payPalPaymentSystem;
			_fastSpringPaymentSystem = fastSpringPaymentSystem;
			_paddlePaymentSystem = paddlePaymentSystem;
			_reactivateKeyService = reactivateKeyService;
			_giraffeDisplayCondition = giraffeDisplayCondition;
			_packOffersFactory = packOffersFactory;
			_offerAnalyticsSender = offerAnalyticsSender;
			_paymentsParametersBuilder = paymentsParametersBuilder;
			_discountOfferAnalyticsSender = discountOfferAnalyticsSender;
			_autoActivationService = autoActivationService;
			_applicationSettings = applicationSettings;
			_paymentSessionIdProvider = paymentSessionIdProvider;
			_succeededPurchaseObserver = succeededPurchaseObserver;
			_offerwallTunnelMap = offerwallTunnelMap;
			_webOfferService = webOfferService;
			_offerFeatureProvider = offerFeatureProvider;
		}

		/// <summary>
		/// Each call builds a new state machine, UI service and view-model chain, so two wizards
		/// never share navigation state, only the injected services.
		/// </summary>
		public IMegaPackSellingWizard CreateInstance(MegaPackPurchaseFormSource purchaseFormSource) {
			// Done first because the same map goes into the view-model factory and the wizard; a
			// later call overwrites the source for every holder of the map.
			_offerwallTunnelMap.SetSource(purchaseFormSource);

			IOfferDesignProvider offerDesignProvider = GetSeasonalDesignProvider();

			Currency currency = _offerCurrencyProvider.GetCurrency();
			// These offers are searched by GetFormsTextProvider for the seasonal promo product, so
			// they must be fetched before it is called.
			IEnumerable<IOffer> offers = _packOffersFactory.GetMegaPackEverywhereOffers(_subscriptionPricesProvider);
			// A direct cast, so a prices provider that does not also implement
			// IDiscountPriceProvider throws InvalidCastException here instead of yielding null.
			IDiscountPriceProvider discountPriceProvider = (IDiscountPriceProvider)_subscriptionPricesProvider;

			Products megaPackSale = GetMegaPackSale();
			// The discount offer pairs the discount price with the flag-chosen sale product; with
			// the 2027 flag alone it uses MegaPackEverywhereSaleFvcDravoto20XX, and with neither
			// flag plain MegaPackEverywhere.
			Offer discountOffer = new Offer(
				discountPriceProvider.GetDiscountPrice(),
				megaPackSale,
				PackType.MegaPack,
				Payments.OfferType.Everywhere,
				currency
			);

			// Picked from the ImprovedOffers test on every call, but only the non-seasonal
			// discount text provider below receives it.
			string carambaHeaderText = SplitTesting.Tests.ImprovedOffers.IsEnabled
				? Monetization.Resources.Monetization.DealOfTheDayWS608
				: Monetization.Resources.Monetization.CarambaForMegaPackEverywhere;

			IPackFormsTextProvider formsTextProvider = GetFormsTextProvider(offers, currency);

			IDiscountOfferTextProvider discountOfferTextProvider;

			// Either seasonal flag picks the seasonal discount texts, so keep this check matching
			// the flags checked in GetFormsTextProvider, GetMegaPackSale and
			// GetSeasonalDesignProvider.
			if (SplitTesting.Tests.Dravoto20XXOffers.Is2026OffersEnabled || SplitTesting.Tests.Dravoto20XXOffers.Is2027OffersEnabled) {
				// The seasonal text provider takes no header text, so carambaHeaderText has no
				// effect whenever a seasonal flag is on.
				discountOfferTextProvider = new GiraffeOfferTextProviderDravoto2025(
					discountPriceProvider.GetDiscount(),
					discountPriceProvider.GetDiscountPrice(),
					currency.ToCurrencySign()
				);
			} else {
				discountOfferTextProvider = new GiraffeOfferTextProvider(
					carambaHeaderText,
					discountPriceProvider.GetDiscount(),
					discountPriceProvider.GetDiscountPrice(),
					currency.ToCurrencySign()
				);
			}

			// The discount offer view models share formsTextProvider with the pack view models, so
			// both use the same seasonal form texts.
			DiscountOfferViewModelFactory discountOfferViewModelFactory = new DiscountOfferViewModelFactory(
				discountOffer,
				discountOfferTextProvider,
				formsTextProvider
			);

			PackViewModelsFactory viewModelsFactory = new PackViewModelsFactory(
				_keyValidationTextProvider,
				formsTextProvider,
				offerDesignProvider,
				discountOfferViewModelFactory,
				offers,
				_analytics,
				_offerFeatureProvider,
				_offerwallTunnelMap,
				false
			);

			// One UI service per wizard, built over the shared navigator and dialog shower.
			IPackSaleUiService packSaleUiService = new PackSaleUiService(viewModelsFactory, _navigator, _dialogShower);

			// Every wizard starts from the Initial state; nothing carries over from wizards
			// created earlier.
			MegaPackEverywhereStateMachine stateMachine = new MegaPackEverywhereStateMachine(
				_asyncExecutor,
				MegaPackEverywhereSellingState.Initial,
				_applicationSettings
			);

			MegaPackEverywhereSellingWizard instance = new MegaPackEverywhereSellingWizard(
				_megaPack,
				_megaPackLicenseChecker,
				stateMachine,
				packSaleUiService,
				_webOfferService,
				_keyActivationStatisticsSender,
				_analytics,
				_payPalPaymentSystem,
				_fastSpringPaymentSystem,
				_paddlePaymentSystem,
				_reactivateKeyService,
				_giraffeDisplayCondition,
				_offerAnalyticsSender,
				_paymentsParametersBuilder,
				purchaseFormSource,
				_discountOfferAnalyticsSender,
				_autoActivationService,
				_applicationSettings,
				_paymentSessionIdProvider,
				_succeededPurchaseObserver,
				_offerwallTunnelMap
			);

			// Only this source, combined with a seasonal flag, sets an entry point. For example,
			// the discount button with the 2026 flag starts at DiscountCheckout on the
			// MegaPackEverywhereSaleDravoto2025 discount offer. Every other case keeps the
			// wizard's own default entry point.
			if (purchaseFormSource == MegaPackPurchaseFormSource.FullBlockMainMenuDiscountButton) {
				if (SplitTesting.Tests.Dravoto20XXOffers.Is2026OffersEnabled ||
					SplitTesting.Tests.Dravoto20XXOffers.Is2027OffersEnabled) {
					instance.EntryPoint = MegaPackEverywhereSellingWizard.StartFrom.DiscountCheckout;
					instance.EntryPointOffer = discountOffer;
				}
			}

			return instance;
		}

		/// <summary>
		/// A seasonal provider receives the TotalPrice of the first offer whose product is that
		/// season's promo product, plus the currency sign; with neither flag on, the trial provider
		/// needs no price at all.
		/// </summary>
		private IPackFormsTextProvider GetFormsTextProvider(IEnumerable<IOffer> offers, Currency currency) {
			// When both flags are on, the 2026 branch wins, just as it does in GetMegaPackSale and
			// GetSeasonalDesignProvider. First throws InvalidOperationException if the offers lack
			// the matching promo product.
			if (SplitTesting.Tests.Dravoto20XXOffers.Is2026OffersEnabled) {
				return new Dravoto2025FormsTextProvider(
					offers.First(o => o.Product == Products.MegaPackEverywherePromoSaleDravoto2025).TotalPrice,
					currency.ToCurrencySign()
				);
			} else if (SplitTesting.Tests.Dravoto20XXOffers.Is2027OffersEnabled) {
				return new FvcDravoto20XXFormsTextProvider(
					offers.First(o => o.Product == Products.MegaPackEverywherePromoSaleFvcDravoto20XX).TotalPrice,
					currency.ToCurrencySign()
				);
			}

			return new MegaPackEverywhereTrialFormsTextProvider();
		}

		/// <summary>
		/// Static and driven only by the flags; with both flags on it returns the 2025 product
		/// because the 2026 check comes first.
		/// </summary>
		private static Products GetMegaPackSale() {
			if (SplitTesting.Tests.Dravoto20XXOffers.Is2026OffersEnabled) {
				return Products.MegaPackEverywhereSaleDravoto2025;
			} else if (SplitTesting.Tests.Dravoto20XXOffers.Is2027OffersEnabled) {
				return Products.MegaPackEverywhereSaleFvcDravoto20XX;
			}

			return Products.MegaPackEverywhere;
		}

		/// <summary>
		/// Chooses the design only from the seasonal flags; the purchase form source plays no part.
		/// </summary>
		private IOfferDesignProvider GetSeasonalDesignProvider() {
			if (SplitTesting.Tests.Dravoto20XXOffers.Is2026OffersEnabled) {
				return new MegaPackDravoto2026OfferDesignProvider();
			} else if (SplitTesting.Tests.Dravoto20XXOffers.Is2027OffersEnabled) {
				return new MegaPackDravoto2027OfferDesignProvider();
			}

			// The default design, used when neither seasonal flag is on.
			return new MegaPackEverywhereOfferDesignProvider();
		}
	}
}
