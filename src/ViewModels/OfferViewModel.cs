/*
 * Presents a set of purchase offers for a payment form. The constructor validates the offers,
 * picks the price layout and pulls the labels from the text provider, then marks the view visible,
 * which selects the UnlimitedOneYear offer and fills the description texts. Selecting an offer
 * type runs UpdateDescriptionTexts before SelectOffer, so the text properties and the selected
 * offer change together and the bound view is told through OnPropertyChanged. The payment commands
 * mark the view busy and hand the selected offer to the subscriber of the matching event, while
 * hiding the view clears the busy flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Common.Commands;
using Common.Monetization;
using Common.Services;
using Common.ViewModels;
using Monetization.Model;
using Monetization.Payments;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.ViewModels {
    public class OfferViewModel : ViewModelBase, IOfferViewModel, IViewModelWithVisibility {
        private List<PackFeature> _packFeatures;
        private bool _isVisible;
        private bool _isBusy;

        private readonly IPackFormsTextProvider _formsTextProvider;
        private readonly OfferwallTunnel _offerwallTunnel;
        public event Action<IOffer> OnPayPalButtonClicked;
        public event Action<IOffer> OnPayWithCardButtonClicked;
        public event Action<IOffer> OnPayWithCardFromPriceLabelClicked;
        public event Action OnAlreadyHaveKeyButtonClicked;

        /// <summary>
        /// Starts as TwoButtons and only the constructor can replace it, switching to OneButton
        /// when IsNeedToShowSingleBuyButton accepts the first offer's pack.
        /// </summary>
        public PaymentButtonCountsVariants PaymentButtonCountsVariant { get; } =
            PaymentButtonCountsVariants.TwoButtons;

        public HolidayCalendar HolidayCalendar { get; } = HolidayCalendar.Instance;

        /// <summary>
        /// Read once per instance at construction: true on ordinary days and at Christmas, false on
        /// any other holiday the calendar reports.
        /// </summary>
        public bool IsDefaultRedBlackTitleVisible { get; } = !HolidayCalendar.Instance.IsHoliday ||
                                                             HolidayCalendar.Instance.IsChristmas;


        /// <summary>
        /// Order matters here: the text provider field and Offers must be set before the final
        /// IsVisible assignment, because that setter selects an offer and reads the provider to
        /// build the description texts.
        /// </summary>
        public OfferViewModel(IEnumerable<IOffer> offers, IPackFormsTextProvider formsTextProvider, IOfferFeatureProvider offerFeatureProvider, OfferwallTunnel offerwallTunnel) {
            _formsTextProvider = formsTextProvider;
            _offerwallTunnel = offerwallTunnel;

            if (offers == null) {
                throw new ArgumentNullException(nameof(offers));
            }

            // Materializes the sequence once, so the duplicate check, the count switch and later
            // lookups do not enumerate the caller's source again.
            var offersArray = offers as IOffer[] ?? offers.ToArray();
            // Rejects repeated offer types, since offers are later looked up by type; for example
            // two UnlimitedOneYear offers give a length of 2 against 1 distinct type and throw.
            if (offersArray.Length != offersArray.Select(o => o.Type).Distinct().Count()) {
                throw new ArgumentException("Offers should have distinct types");
            }

            // Only counts of 3 and 4 have their own layouts; every other count, including 0, 1, 2
            // or 5, falls to TwoPrices.
            switch (offersArray.Length) {
                case 3:
                    OfferPricesViewType = OfferPricesViewType.ThreePrices;
                    break;
                case 4:
                    OfferPricesViewType = OfferPricesViewType.FourPrices;
                    break;
                default:
                    OfferPricesViewType = OfferPricesViewType.TwoPrices;
                    break;
            }

            DescriptionLabelText = formsTextProvider.PurchaseBodyDescriptionText;
            AdditionalDescriptionLabelText = formsTextProvider.PurchaseBodyAdditionalDescriptionText;
            Offers = offersArray;
            // Null when no offer has this type; the IsVisible assignment below selects the type
            // again through SelectOffer, whose First throws InvalidOperationException in that
            // case, so the offers must include UnlimitedOneYear.
            SelectedOffer = Offers.FirstOrDefault(o => o.Type == OfferType.UnlimitedOneYear);
            PayPalButtonText = formsTextProvider.PayPalButtonText;
            PayWithCardButtonText = formsTextProvider.PayWithCardButtonText;

            // Features are requested for the SpecialOffer type whatever offers were passed.
            PackFeatures = offerFeatureProvider.Provide(OfferType.SpecialOffer, _offerwallTunnel);

            ExtraFeaturesTitleLabelText = formsTextProvider.ExtraFeaturesTitle;

            TitleLabelText = formsTextProvider.PurchaseBodyTopText;

            // Only the first offer's pack is checked; with no offers the null-conditional passes
            // null, which keeps two buttons.
            if (IsNeedToShowSingleBuyButton(Offers.FirstOrDefault()?.Pack)) {
                PaymentButtonCountsVariant = PaymentButtonCountsVariants.OneButton;
            }

            IsFSExperimentEnabled = true;

            // Must stay last: the setter selects UnlimitedOneYear and fills the description and
            // caption texts from the provider.
            IsVisible = true;
        }

        /// <summary>
        /// Each read builds a new command; the execute methods read SelectedOffer at the moment
        /// they run.
        /// </summary>
        public ICommand PayPalCommand => new DelegateCommand(PayPalCommandExecute);

        public ICommand PayWithCardCommand => new DelegateCommand(PayWithCardCommandExecute);

        public ICommand PayWithCardFromPriceCommand => new DelegateCommand(PayWithCardFromPriceCommandExecute);

        public ICommand AlreadyHaveKeyCommand => new DelegateCommand(AlreadyHaveKeyCommandExecute);

        public OfferPricesViewType OfferPricesViewType { get; }

        public bool IsFSExperimentEnabled { get; }

        public string TitleLabelText { get; }

        public string TimerElapsedLabel { get; set; }

        public string DescriptionLabelText { get; private set; }
        public string AdditionalDescriptionLabelText { get; private set; }

        public string DescriptionLabelTextRedPart { get; private set; }

        public string DescriptionLabelTextBlackPart { get; private set; }

        public string BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart { get; private set; }

        public string BlackFridaySaleForLifetimeLicenseOfferCaptionCenterPart { get; private set; }
        public string BlackFridaySaleForLifetimeLicenseOfferCaptionRightPart { get; private set; }

        public string CyberMondaySaleForLifetimeLicenseOfferCaptionLeftPart { get; private set; }
        public string CyberMondaySaleForLifetimeLicenseOfferCaptionCenterPart { get; private set; }
        public string CyberMondaySaleForLifetimeLicenseOfferCaptionRightPart { get; private set; }

        public string ExtraFeaturesTitleLabelText { get; }
        public List<string> Dravoto2025Features { get; private set; }

        public string BottomDescriptionLabelText { get; private set; }
        public string OfferLabelTextPart1 { get; private set; }
        public string OfferLabelTextPart2 { get; private set; }
        public string OfferLabelTextPart3 { get; private set; }

        public string PayPalButtonText { get; }

        public string PayWithCardButtonText { get; }

        /// <summary>
        /// Hidden while the StayOpenThreePriceOfferV2 split test is added and rolled into its
        /// Enabled group, the same condition under which IsBusy reports false.
        /// </summary>
        public bool AlreadyHaveKeyLinkVisible =>
            !SplitTests.Get<StayOpenThreePriceOfferV2SplitTest>().AddedAndRolledWith(StayOpenThreePriceOfferV2SplitTest.Groups.Enabled);

        public bool ImprovedOffersVisible => ImprovedOffers.IsEnabled;

        public IEnumerable<IOffer> Offers { get; }

        /// <summary>
        /// After the view has first been made visible this holds an element of Offers, since later
        /// changes go through SelectOffer.
        /// </summary>
        public IOffer SelectedOffer { get; private set; }

        public OfferType SelectedOfferType {
            get { return SelectedOffer.Type; }
            // Texts are updated before the offer is looked up, so if no offer has the requested
            // type the text properties have already changed when SelectOffer throws.
            set {
                UpdateDescriptionTexts(value);
                SelectOffer(value);
            }
        }

        public bool IsVisible {
            get { return _isVisible; }
            // Every time the view is shown the selection resets to UnlimitedOneYear, discarding
            // any earlier choice; hiding it clears IsBusy, so the form is not busy when shown
            // again.
            set {
                _isVisible = value;
                if (_isVisible) {
                    SelectedOfferType = OfferType.UnlimitedOneYear;
                }
                if (!_isVisible) {
                    IsBusy = false;
                }
                OnPropertyChanged(nameof(IsVisible));
                // OfferPricesViewType is fixed at construction; it is announced again here
                // together with the visibility change.
                OnPropertyChanged(nameof(OfferPricesViewType));
            }
        }

        /// <summary>
        /// Falls back to English for any UI language outside the four listed; for example a German
        /// UI gets mega_sale_bubble_en.png, while the Black Friday and Cyber Monday bubbles below
        /// also accept de and it.
        /// </summary>
        public string MegaSaleImagePath {
            get {
                var supportedLanguages = new[] {
                    "en",
                    "es",
                    "fr",
                    "ja"
                };

                var language = LanguageMapper.ResolveLanguage(CultureInfo.CurrentUICulture);
                if (!supportedLanguages.Contains(language)) {
                    language = "en";
                }

                return "../../Images/mega_sale_bubble_" + language + ".png";
            }
        }

        /// <summary>
        /// Same fallback rule as MegaSaleImagePath, with six accepted languages and a BlackFriday
        /// subfolder.
        /// </summary>
        public string BlackFridayImagePath {
            get {
                var supportedLanguages = new[] {
                    "en",
                    "de",
                    "es",
                    "fr",
                    "it",
                    "ja"
                };

                var language = LanguageMapper.ResolveLanguage(CultureInfo.CurrentUICulture);
                if (!supportedLanguages.Contains(language)) {
                    language = "en";
                }

                return "../../Images/BlackFriday/black_friday_bubble_" + language + ".png";
            }
        }

        /// <summary>
        /// Same fallback rule and language list as BlackFridayImagePath, in a CyberMonday
        /// subfolder.
        /// </summary>
        public string CyberMondayImagePath {
            get {
                var supportedLanguages = new[] {
                    "en",
                    "de",
                    "es",
                    "fr",
                    "it",
                    "ja"
                };

                var language = LanguageMapper.ResolveLanguage(CultureInfo.CurrentUICulture);
                if (!supportedLanguages.Contains(language)) {
                    language = "en";
                }

                return "../../Images/CyberMonday/cyber_monday_bubble_" + language + ".png";
            }
        }

        public bool IsBusy {
            get {
                // While the StayOpenThreePriceOfferV2 split test is enabled the getter reports
                // false whatever was stored; the setter still stores the value and raises the
                // change notification.
                if (SplitTests.Get<StayOpenThreePriceOfferV2SplitTest>().AddedAndRolledWith(StayOpenThreePriceOfferV2SplitTest.Groups.Enabled)) {
                    return false;
                }
                return _isBusy;
            }
            set {
                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        /// <summary>
        /// False for both a null list and an empty one.
        /// </summary>
        public bool IsPackFeaturesVisible => PackFeatures != null && PackFeatures.Count > 0;

        public List<PackFeature> PackFeatures {
            get { return _packFeatures; }
            // Also raises IsPackFeaturesVisible, since that property is computed from this list
            // and has no setter of its own.
            set {
                _packFeatures = value;
                OnPropertyChanged(nameof(PackFeatures));
                OnPropertyChanged(nameof(IsPackFeaturesVisible));
            }
        }

        /// <summary>
        /// The busy flag is set before the event is raised, so subscribers run with the form
        /// already marked busy; SelectedOffer is passed as it stands.
        /// </summary>
        private void PayPalCommandExecute() {
            IsBusy = true;
            OnPayPalButtonClicked?.Invoke(SelectedOffer);
        }

        private void PayWithCardFromPriceCommandExecute() {
            IsBusy = true;
            OnPayWithCardFromPriceLabelClicked?.Invoke(SelectedOffer);
        }

        private void PayWithCardCommandExecute() {
            IsBusy = true;
            OnPayWithCardButtonClicked?.Invoke(SelectedOffer);
        }

        /// <summary>
        /// Unlike the three payment commands, this one leaves IsBusy unchanged.
        /// </summary>
        private void AlreadyHaveKeyCommandExecute() {
            OnAlreadyHaveKeyButtonClicked?.Invoke();
        }

        /// <summary>
        /// First throws InvalidOperationException when no offer has the type; both properties are
        /// announced because SelectedOfferType is computed from SelectedOffer.
        /// </summary>
        private void SelectOffer(OfferType offerType) {
            SelectedOffer = Offers.First(o => o.Type == offerType);
            OnPropertyChanged(nameof(SelectedOfferType));
            OnPropertyChanged(nameof(SelectedOffer));
        }

        /// <summary>
        /// Only a null pack and DefaultLicense yield false; the listed packs and any other value
        /// fall to true.
        /// </summary>
        private static bool IsNeedToShowSingleBuyButton(PackType? packType) {
            if (packType == null) {
                return false;
            }

            switch (packType) {
                case PackType.Facebook:
                case PackType.HDR:
                case PackType.QuiClone:
                case PackType.QuiTagger:
                case PackType.ReverseShuttePro:
                case PackType.SnapShot:
                case PackType.SpiralMetal:
                case PackType.SUB:
                case PackType.WATERMARK:
                    return true;

                case PackType.DefaultLicense:
                    return false;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Fills the description and sale caption texts for the chosen type, then raises change
        /// notifications for the three description properties and the six caption properties in one
        /// batch.
        /// </summary>
        private void UpdateDescriptionTexts(OfferType type) {
            switch (type) {
                case OfferType.UnlimitedOneYear:
                    // The Dravoto20XXOffers branch leaves DescriptionLabelText, the red part and
                    // the sale captions with whatever values they had before.
                    if (Dravoto20XXOffers.Is2026OffersEnabled || Dravoto20XXOffers.Is2027OffersEnabled) {
                        DescriptionLabelTextBlackPart = _formsTextProvider.DescriptionTextForUnlimitedOfferBlackPart;
                        Dravoto2025Features = _formsTextProvider.ExtraFeaturesList;
                        BottomDescriptionLabelText = _formsTextProvider.AdditionalDescriptionTextForUnlimitedOffer;

                        OfferLabelTextPart1 = _formsTextProvider.OfferMegaPackDravoto2025Part1;
                        OfferLabelTextPart2 = _formsTextProvider.OfferMegaPackDravoto2025Part2;
                        OfferLabelTextPart3 = _formsTextProvider.OfferMegaPackDravoto2025Part3;

                    } else {
                        DescriptionLabelText = _formsTextProvider.DescriptionTextForUnlimitedOffer;
                        DescriptionLabelTextRedPart = _formsTextProvider.DescriptionTextForUnlimitedOfferRedPart + " ";
                        DescriptionLabelTextBlackPart = _formsTextProvider.DescriptionTextForUnlimitedOfferBlackPart;

                        BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart = _formsTextProvider.BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart;
                        BlackFridaySaleForLifetimeLicenseOfferCaptionCenterPart =
                            _formsTextProvider.BlackFridaySaleForLifetimeLicenseOfferCaptionCenterPart;
                        BlackFridaySaleForLifetimeLicenseOfferCaptionRightPart =
                            _formsTextProvider.BlackFridaySaleForLifetimeLicenseOfferCaptionRightPart;

                        CyberMondaySaleForLifetimeLicenseOfferCaptionLeftPart = _formsTextProvider.CyberMondaySaleForLifetimeLicenseOfferCaptionLeftPart;
                        CyberMondaySaleForLifetimeLicenseOfferCaptionCenterPart =
                            _formsTextProvider.CyberMondaySaleForLifetimeLicenseOfferCaptionCenterPart;
                        CyberMondaySaleForLifetimeLicenseOfferCaptionRightPart =
                            _formsTextProvider.CyberMondaySaleForLifetimeLicenseOfferCaptionRightPart;
                    }
                    break;

                // The subscription and OneYear cases put the whole text in the black part and
                // blank the red part, so a red-plus-black layout shows the same text as
                // DescriptionLabelText.
                case OfferType.UnlimitedOneWeek:
                    DescriptionLabelText = _formsTextProvider.DescriptionTextForWeekSubscriptionOffer;
                    DescriptionLabelTextRedPart = string.Empty;
                    DescriptionLabelTextBlackPart = _formsTextProvider.DescriptionTextForWeekSubscriptionOffer;
                    break;

                case OfferType.UnlimitedOneMonth:
                    DescriptionLabelText = _formsTextProvider.DescriptionTextForMonthSubscriptionOffer;
                    DescriptionLabelTextRedPart = string.Empty;
                    DescriptionLabelTextBlackPart = _formsTextProvider.DescriptionTextForMonthSubscriptionOffer;
                    break;

                case OfferType.OneYear:
                    DescriptionLabelText = _formsTextProvider.DescriptionTextForOneYearOffer;
                    DescriptionLabelTextRedPart = string.Empty;
                    DescriptionLabelTextBlackPart = _formsTextProvider.DescriptionTextForOneYearOffer;
                    break;

                // Other types change only DescriptionLabelText; the red and black parts keep the
                // values left by the previously selected type.
                default:
                    DescriptionLabelText = _formsTextProvider.PurchaseBodyDescriptionText;
                    break;
            }

            // Runs after the switch because it copies the black part just assigned: every type
            // except UnlimitedOneYear collapses each sale caption to its right part, so OneYear
            // shows DescriptionTextForOneYearOffer there with empty left and center parts.
            if (type != OfferType.UnlimitedOneYear) {
                BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart = string.Empty;
                BlackFridaySaleForLifetimeLicenseOfferCaptionCenterPart = string.Empty;
                BlackFridaySaleForLifetimeLicenseOfferCaptionRightPart = DescriptionLabelTextBlackPart;

                CyberMondaySaleForLifetimeLicenseOfferCaptionLeftPart = string.Empty;
                CyberMondaySaleForLifetimeLicenseOfferCaptionCenterPart = string.Empty;
                CyberMondaySaleForLifetimeLicenseOfferCaptionRightPart = DescriptionLabelTextBlackPart;
            }

            OnPropertyChanged(nameof(DescriptionLabelText));
            OnPropertyChanged(nameof(DescriptionLabelTextRedPart));
            OnPropertyChanged(nameof(DescriptionLabelTextBlackPart));

            OnPropertyChanged(nameof(BlackFridaySaleForLifetimeLicenseOfferCaptionLeftPart));
            OnPropertyChanged(nameof(BlackFridaySaleForLifetimeLicenseOfferCaptionCenterPart));
            OnPropertyChanged(nameof(BlackFridaySaleForLifetimeLicenseOfferCaptionRightPart));

            OnPropertyChanged(nameof(CyberMondaySaleForLifetimeLicenseOfferCaptionLeftPart));
            OnPropertyChanged(nameof(CyberMondaySaleForLifetimeLicenseOfferCaptionCenterPart));
            OnPropertyChanged(nameof(CyberMondaySaleForLifetimeLicenseOfferCaptionRightPart));
        }
    }
}
