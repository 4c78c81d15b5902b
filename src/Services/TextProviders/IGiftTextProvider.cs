/*
 * Declares a gift text provider interface with no members.
 */
namespace Monetization.Services.TextProviders
{
    public interface IGiftTextProvider
    {
    }
}
