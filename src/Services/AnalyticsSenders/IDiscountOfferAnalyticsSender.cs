/*
 * Declares the event sent when a discount offer is shown, given pack and source.
 */
namespace Monetization.Services.AnalyticsSenders
{
    public interface IDiscountOfferAnalyticsSender
    {
        void SendShowDiscountOfferEvent(string packName, string purchaseFormSource);
    }
}
