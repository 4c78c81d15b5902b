using System;

namespace Monetization.Payments
{
    /// <summary>
    /// What a payment system needs to open the checkout for one offer.
    /// </summary>
    public class PaymentInfo
    {
        public PaymentInfo(Guid paymentSessionId, IOffer offer)
        {
            PaymentSessionId = paymentSessionId;
            Offer = offer;
        }

        public PaymentInfo(Guid paymentSessionId, IOffer offer, MegaPackPurchaseFormSource source) : this(paymentSessionId, offer)
        {
            Source = source;
        }

        /// <summary>
        /// The session id is asked from the provider once, here.
        /// </summary>
        public PaymentInfo(IPaymentSessionIdProvider paymentSessionIdProvider, IOffer offer, MegaPackPurchaseFormSource source)
            : this(paymentSessionIdProvider.GetPaymentSessionId(), offer, source)
        {
        }

        public Guid PaymentSessionId { get; }
        public IOffer Offer { get; }
        /// <summary>
        /// Null when the form has no Mega Pack source.
        /// </summary>
        public MegaPackPurchaseFormSource? Source { get; }
        public OfferwallTunnel Tunnel { get; set; }
    }
}
