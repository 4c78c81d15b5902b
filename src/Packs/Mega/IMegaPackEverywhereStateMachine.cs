using System;
using Common.Models;
using Monetization.Payments;

namespace Monetization.Packs.Mega
{
    /// <summary>
    /// The screens of the Mega Pack Everywhere sale; each state raises its event when it is entered.
    /// </summary>
    public interface IMegaPackEverywhereStateMachine
    {
        event EventHandler OfferShow;
        event EventHandler WebOfferShow;
        event EventHandler DiscountOfferShow;
        event EventHandler EnterKeyShow;
        event EventHandler EnterReceivedKeyShow;
        event EventHandler WaitingForKeyShow;
        event EventHandler SuccessDialog;
        event EventHandler EnterKeyTypingClose;
        /// <summary>
        /// The bool is true when checkout opens from the discount offer.
        /// </summary>
        event Action<OfferAcceptedEventArgs, bool> UrlPayPalOpening;
        event Action<OfferAcceptedEventArgs, bool> UrlFastspringOpening;
        event EventHandler<KeyChangedEventArgs> EnterKeyTyping;
        event EventHandler<KeyChangedEventArgs> EnterKeyAccept;
        event EventHandler<KeyChangedEventArgs> EnterKeyInstalled;
        event Action SurveyShow;
        event Action SurveyCloseClicked;
        event Action Completed;

        MegaPackEverywhereSellingState CurrentState { get; }

        /// <summary>
        /// True while the key on screen is the one retrieved automatically after the purchase.
        /// </summary>
        bool HasKeyBeenActivatedAutomatically();

        /// <summary>
        /// Throws InvalidOperationException when the current state does not permit the trigger.
        /// </summary>
        void Fire(MegaPackEverywhereStateMachineTrigger trigger);

        /// <summary>
        /// Fires a trigger that carries a key (string) or an offer (IOffer).
        /// </summary>
        void Fire<TArg>(MegaPackEverywhereStateMachineTrigger trigger, TArg arg);
    }
}
