using System;
using Common.Models;
using Monetization.Payments;

namespace Monetization.Packs
{
    /// <summary>
    /// The screens of the Infinite pack sale; each state raises its event when it is entered.
    /// </summary>
    public interface IInfinitePackStateMachine
    {
        event EventHandler BarrierShow;
        event EventHandler OfferShow;
        event EventHandler EnterKeyShow;
        event EventHandler SuccessDialog;
        event EventHandler<OfferAcceptedEventArgs> UrlPayPalOpening;
        event EventHandler<OfferAcceptedEventArgs> UrlFastspringOpening;
        event EventHandler<KeyChangedEventArgs> EnterKeyTyping;
        event EventHandler<KeyChangedEventArgs> EnterKeyAccept;
        event EventHandler<KeyChangedEventArgs> EnterKeyInstalled;
        event Action Completed;

        /// <summary>
        /// Throws InvalidOperationException when the current state does not permit the trigger.
        /// </summary>
        void Fire(InfinitePackStateMachineTrigger trigger);

        /// <summary>
        /// Fires a trigger that carries a key (string) or an offer (IOffer).
        /// </summary>
        void Fire<TArg>(InfinitePackStateMachineTrigger trigger, TArg arg);
    }
}
