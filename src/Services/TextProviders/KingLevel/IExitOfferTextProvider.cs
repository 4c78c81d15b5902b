/*
 * Declares an exit-offer text provider interface with no members.
 */
namespace Monetization.Services.TextProviders.KingLevel
{
    public interface IExitOfferTextProvider
    {
    }
}
