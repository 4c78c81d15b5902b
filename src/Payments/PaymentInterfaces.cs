using System;
using System.Collections.Generic;
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments
{
    public interface IOffer
    {
        OfferType Type { get; }
        PackType Pack { get; }
        Products Product { get; }
        decimal TotalPrice { get; }
    }

    /// <summary>
    /// Opens the checkout of one payment provider; the program implements it.
    /// </summary>
    public interface IPaymentSystem
    {
        void Pay(PaymentInfo paymentInfo);
    }

    public interface IPaymentSessionIdProvider
    {
        Guid GetPaymentSessionId();
    }

    /// <summary>
    /// Maps the purchase form source to the tunnel reported with the offer.
    /// </summary>
    public interface IOfferwallTunnelMap
    {
        OfferwallTunnel Tunnel { get; }
        void SetSource(MegaPackPurchaseFormSource source);
    }

    public interface IPackOffersFactory
    {
        IEnumerable<IOffer> GetMegaPackEverywhereOffers(ISubscriptionPricesProvider subscriptionPricesProvider);
    }
}
