/*
 * Declares an exit-offer UI service spy interface with no members.
 */
namespace Monetization.Services.KingLevel
{
    public interface IExitOfferSaleUiServiceSpy
    {
    }
}
