/*
 * Copies the infinite pack's audio duration limit texts from resources into settable properties at
 * construction. The body is split into three parts, with the middle one named as bold, and there
 * is also a header and a button label.
 */
namespace Monetization.Services.TextProviders
{
    public class AudioDurationConstraintTextProvider : IAudioDurationConstraintTextProvider
    {
        public string AudioDurationConstraintHeader { get; set; }
        public string AudioDurationConstraintBodyText_1 { get; set; }
        public string AudioDurationConstraintBodyText_2_bold { get; set; }
        public string AudioDurationConstraintBodyText_3 { get; set; }
        public string AudioDurationConstraintBodyButton { get; set; }

        /// <summary>
        /// Resource values are read once here, so later resource changes do not reach this
        /// instance, and the public setters let callers overwrite any part.
        /// </summary>
        public AudioDurationConstraintTextProvider()
        {
            this.AudioDurationConstraintHeader =
                Resources.Monetization.FACInfinitePackAudioDurationConstraintHeader;
            this.AudioDurationConstraintBodyText_1 =
                Resources.Monetization.FACInfinitePackAudioDurationConstraintBodyText_1;
            this.AudioDurationConstraintBodyText_2_bold =
                Resources.Monetization.FACInfinitePackAudioDurationConstraintBodyText_2_bold;
            this.AudioDurationConstraintBodyText_3 =
                Resources.Monetization.FACInfinitePackAudioDurationConstraintBodyText_3;
            this.AudioDurationConstraintBodyButton =
                Resources.Monetization.FACInfinitePackAudioDurationConstraintBodyButton;
        }
    }
}
