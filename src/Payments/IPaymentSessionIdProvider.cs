/*
 * Provides the Guid that identifies a payment session.
 */
using System;

namespace Monetization.Payments
{
    public interface IPaymentSessionIdProvider
    {
        Guid GetPaymentSessionId();
    }
}
