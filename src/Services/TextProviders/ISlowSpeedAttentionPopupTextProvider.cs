/*
 * Declares a slow-speed popup text provider interface with no members.
 */
namespace Monetization.Services.TextProviders
{
    public interface ISlowSpeedAttentionPopupTextProvider
    {
    }
}
