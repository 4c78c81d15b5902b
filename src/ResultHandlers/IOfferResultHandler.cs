/*
 * Declares the offer screen callbacks: close, already-have-key, and paying for an offer by PayPal
 * or card.
 */
using Monetization.Payments;

namespace Monetization.ResultHandlers
{
    public interface IOfferResultHandler : ICloseHandler
    {
        void HandleAlreadyHaveKey();
        void HandlePayWithPayPal(IOffer offer);
        void HandlePayWithCard(IOffer offer);
    }
}
