/*
 * Supplies the premium pack video duration limit texts: a header, a body split into three parts
 * with the middle one named as bold, and a button label. Each is read from resources on every
 * access, so nothing is stored.
 */
namespace Monetization.Services.TextProviders
{
    public class VideoDurationConstraintTextProvider : IVideoDurationConstraintTextProvider
    {
        public string VideoDurationConstraintHeader => Resources.Monetization.FVDPremiumPackVideoDurationConstraintHeader;
        public string VideoDurationConstraintBodyText1 => Resources.Monetization.FVDPremiumPackVideoDurationConstraintBodyText_1;
        public string VideoDurationConstraintBodyText2Bold => Resources.Monetization.FVDPremiumPackVideoDurationConstraintBodyText_2_bold;
        public string VideoDurationConstraintBodyText3 => Resources.Monetization.FVDPremiumPackVideoDurationConstraintBodyText_3;
        public string VideoDurationConstraintBodyButton => Resources.Monetization.FVDPremiumPackVideoDurationConstraintBodyButton;
    }
}
