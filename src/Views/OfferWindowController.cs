/*
 * Supplies the offer companion's image and placement, chosen once in the constructor by
 * FoundlingBuildConfigToggle. With the toggle off, it uses one warning icon at 100 by 100. With it
 * on, it uses another warning icon at 150 by 150 with larger offsets. The base controller reads
 * these values through the overrides.
 */
using Monetization;
using Toggling;

namespace Monetization.Views
{
    public class OfferWindowController : AnimalWindowBaseController
    {
        /// <summary>
        /// The initializer runs before the base constructor, so reads made during it get null and
        /// zeros; the constructor then replaces it.
        /// </summary>
        private readonly ImageParameters _imageParameters = new ImageParameters();

        public OfferWindowController(AnimalWrappedWindow installPackMainView, AnimalComponentWindow animalComponentWindow)
            : base(installPackMainView, animalComponentWindow)
        {
            if (!Configuration.IsEnabled<FoundlingBuildConfigToggle>())
            {
                // Example: a main window at Left 100, Width 600, Top 300 puts this companion at
                // Left 310, Top 300, since the height offset is 0.
                _imageParameters = new ImageParameters
                                   {
                                       PathToImage = "/Images/ic_warning.png",
                                       WidthPositionOffsetAnimalWindow = 390,
                                       HeightPositionOffsetAnimalWindow = 0,
                                       WidthAnimalImage = 100,
                                       HeightAnimalImage = 100
                                   };

                return;
            }

            // With the same main window, this gives Left 275 and Top 250.
            _imageParameters = new ImageParameters
                               {
                                   PathToImage = "/Images/ic_yt_warning.png",
                                   WidthPositionOffsetAnimalWindow = 425,
                                   HeightPositionOffsetAnimalWindow = 50,
                                   WidthAnimalImage = 150,
                                   HeightAnimalImage = 150
                               };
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
