using Monetization.Payments;

namespace Monetization.Services.AnalyticsSenders
{
    /// <summary>
    /// The program's own offer analytics; it implements these.
    /// </summary>
    public interface IOfferAnalyticsSender
    {
        /// <param name="paymentSystem">"paypal" or "fastspring".</param>
        void SendPaySelectedEvent(IOffer offer, string paymentSystem, string purchaseFormSource);
    }
}
