/*
 * Chooses the giraffe companion's image and placement once, in the constructor, and serves them
 * through the base class's abstract properties. If the improved-offers test is on outside a
 * holiday, or the 2027 offers flag is on, it uses a localized low-price badge with its own
 * offsets. Otherwise it uses a giraffe picture that varies with the holiday calendar. The values
 * stay fixed for the controller's life, so later changes to the tests or the calendar are not
 * picked up.
 */
using System.Globalization;
using System.Linq;
using Common.Monetization;
using Common.Services;
using Tests = SplitTesting.Tests;

namespace Monetization.Views
{
    public class GiraffeWindowController : AnimalWindowBaseController
    {
        /// <summary>
        /// Field initializers run before the base constructor. Bindings that read the properties
        /// during that constructor therefore get null and zeros rather than a null reference, until
        /// the constructor body replaces this object.
        /// </summary>
        private readonly ImageParameters _imageParameters = new ImageParameters();
        /// <summary>
        /// Reads the singleton on each access.
        /// </summary>
        private HolidayCalendar HolidayCalendar => HolidayCalendar.Instance;

        public GiraffeWindowController(AnimalWrappedWindow installPackMainView, AnimalComponentWindow animalComponentWindow)
            : base(installPackMainView, animalComponentWindow)
        {
            _imageParameters = GetImageParameters();
        }

        public override string PathToImage
        {
            get { return _imageParameters.PathToImage; }
        }

        public override int WidthPositionOffsetAnimalWindow
        {
            get { return _imageParameters.WidthPositionOffsetAnimalWindow; }
        }

        public override int HeightPositionOffsetAnimalWindow
        {
            get { return _imageParameters.HeightPositionOffsetAnimalWindow; }
        }

        public override int WidthAnimalImage
        {
            get { return _imageParameters.WidthAnimalImage; }
        }

        public override int HeightAnimalImage
        {
            get { return _imageParameters.HeightAnimalImage; }
        }

        private static string GetLowPriceImagePath()
        {
            // Example: a resolved "de" gives "/Images/ic_de_low_price.png". Any language not in
            // this list falls back to the English badge.
            var availableLanguages = new[] {"en", "de", "es", "fr", "it", "ja", "br"};
            var languageName = LanguageMapper.ResolveLanguage(CultureInfo.CurrentUICulture);
                        
            if (availableLanguages.Contains(languageName))
            {
                return "/Images/ic_" + languageName + "_low_price.png";
            }

            return "/Images/ic_en_low_price.png";
        }

        private string GetGiraffeImagePath()
        {
            // Cyber Monday is checked first, so it wins if both holiday checks are true.
            if (HolidayCalendar.IsCyberMonday)
            {
                return "/Images/giraffe_cyber_monday.png";
            }

            if (HolidayCalendar.IsChristmas)
            {
                return "/Images/giraffe_newyear.png";
            }

            return "/Images/giraffe.png";
        }

        private ImageParameters GetImageParameters()
        {
            // && binds tighter than ||, so the 2027 flag alone selects the badge, even on a
            // holiday.
            if (Tests.ImprovedOffers.IsEnabled && !HolidayCalendar.IsHoliday || Tests.Dravoto20XXOffers.Is2027OffersEnabled)
            {
                return new ImageParameters {PathToImage = GetLowPriceImagePath(),
                                            WidthPositionOffsetAnimalWindow = 610,
                                            HeightPositionOffsetAnimalWindow = 55,
                                            WidthAnimalImage = 112,
                                            HeightAnimalImage = 133};
            }

            return new ImageParameters {PathToImage = GetGiraffeImagePath(), WidthPositionOffsetAnimalWindow = 200,
                                                                            HeightPositionOffsetAnimalWindow = 108,
                                                                            WidthAnimalImage = 150, HeightAnimalImage = 156};
        }

        private class ImageParameters
        {
            public string PathToImage { get; set; }
            public int WidthPositionOffsetAnimalWindow { get; set; }
            public int HeightPositionOffsetAnimalWindow { get; set; }
            public int WidthAnimalImage { get; set; }
            public int HeightAnimalImage { get; set; }
        }
    }
}
