/*
 * Declares a Mega Pack button text provider interface with no members.
 */
namespace Monetization.Services.TextProviders
{
    public interface IMegaPackButtonTextProvider
    {
    }
}
