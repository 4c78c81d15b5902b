/*
 * Declares an in-app payment text provider interface with no members.
 */
namespace Monetization.Services.TextProviders.InApp
{
    public interface IInAppPaymentTextProvider
    {
    }
}
