/*
 * Event data for the checkout-opening events: the offer that was chosen.
 */
using System;

namespace Monetization.Payments
{
    public class OfferAcceptedEventArgs : EventArgs
    {
        public OfferAcceptedEventArgs(IOffer offer)
        {
            Offer = offer;
        }

        public IOffer Offer { get; }
    }
}
