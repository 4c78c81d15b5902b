/*
 * Exposes the two outcomes of a barrier screen, accepting the offer or closing, as parameterless
 * events.
 */
using System;

namespace Monetization.ViewModels
{
    public interface IBarrierViewModel
    {
        event Action AcceptOfferPressed;
        event Action ClosePressed;
    }
}
