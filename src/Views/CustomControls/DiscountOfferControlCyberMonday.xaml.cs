/*
 * Code-behind with the same setup as the Black Friday variant: four named text blocks get their
 * texts and colours from GiraffeHolidayTranslations for the current UI language.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Media;
using Common.Monetization;
using Common.Services;

namespace Monetization.Views.CustomControls
{
    /// <summary>
    /// Interaction logic for DiscountOfferControlCyberMonday.xaml
    /// </summary>
    public partial class DiscountOfferControlCyberMonday : UserControl
    {
        public DiscountOfferControlCyberMonday()
        {
            InitializeComponent();

            // The wording, Black Friday or Cyber Monday, is chosen by
            // HolidayCalendar.IsBlackFriday inside the translations, not by this control's type,
            // so both controls show the same texts at any given moment.
            GiraffeHolidayTranslations translations =
                new GiraffeHolidayTranslations(LanguageMapper.ResolveLanguage(CultureInfo.CurrentUICulture),
                    HolidayCalendar.Instance);

            // Each text block's brush and text are set together from one ColoredText part.
            this.FirstTitlePartText.Foreground = new SolidColorBrush(translations.FirstTitlePart.Color);
            this.FirstTitlePartText.Text = translations.FirstTitlePart.Text;

            this.SecondTitlePartText.Foreground = new SolidColorBrush(translations.SecondTitlePart.Color);
            this.SecondTitlePartText.Text = translations.SecondTitlePart.Text;

            this.FirstOfferPartText.Foreground = new SolidColorBrush(translations.FirstOfferPart.Color);
            this.FirstOfferPartText.Text = translations.FirstOfferPart.Text;

            this.SecondOfferPartText.Foreground = new SolidColorBrush(translations.SecondOfferPart.Color);
            this.SecondOfferPartText.Text = translations.SecondOfferPart.Text;
        }
    }
}
