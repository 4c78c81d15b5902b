/*
 * Declares the audio duration limit popup texts: a header, a body in three pieces with the second
 * one bold, and a button.
 */
namespace Monetization.Services.TextProviders
{
    public interface IAudioDurationConstraintTextProvider
    {
        string AudioDurationConstraintHeader { get; }
        string AudioDurationConstraintBodyText_1 { get; }
        string AudioDurationConstraintBodyText_2_bold { get; }
        string AudioDurationConstraintBodyText_3 { get; }
        string AudioDurationConstraintBodyButton { get; }
    }
}
