/*
 * Declares a video duration text provider with no members, unlike the audio one.
 */
namespace Monetization.Services.TextProviders
{
    public interface IVideoDurationConstraintTextProvider
    {
    }
}
