/*
 * Defines the Infinite pack sale as a Stateless machine whose states raise their events on entry.
 * The constructor first declares which triggers carry a string key or an IOffer, then configures
 * each state. Initial leads to Barrier, Offer or EnterKeyInstalled. From Offer, a checkout state
 * raises the chosen offer and moves to EnterKey on UrlOpened. EnterKey ends in SuccessDialog,
 * returns to Offer, or closes into Completed. Every event goes through Raise, so the injected
 * executor decides when handlers run.
 */
using System;
using Common.Models;
using Common.Tools;
using Monetization.Payments;
using State = Monetization.Packs.InfinitePackSellingState;
using Trigger = Monetization.Packs.InfinitePackStateMachineTrigger;

namespace Monetization.Packs
{
    /// <summary>
    /// Infinite pack sale flow on Stateless; every event is raised through the executor.
    /// </summary>
    public class InfinitePackStateMachine : SellingStateMachineBase<State, Trigger>, IInfinitePackStateMachine
    {
        public event EventHandler BarrierShow;
        public event EventHandler OfferShow;
        public event EventHandler EnterKeyShow;
        public event EventHandler SuccessDialog;
        public event EventHandler<OfferAcceptedEventArgs> UrlPayPalOpening;
        public event EventHandler<OfferAcceptedEventArgs> UrlFastspringOpening;
        public event EventHandler<KeyChangedEventArgs> EnterKeyTyping;
        public event EventHandler<KeyChangedEventArgs> EnterKeyAccept;
        public event EventHandler<KeyChangedEventArgs> EnterKeyInstalled;
        public event Action Completed;

        /// <summary>
        /// Initial has no entry action, so constructing the machine raises nothing; the first
        /// screen appears only when a start trigger is fired.
        /// </summary>
        public InfinitePackStateMachine(IExecutor executor) : base(executor, State.Initial)
        {
            // The handlers cast the first parameter to string or IOffer, so these five triggers
            // must be fired through Fire<TArg> with an argument of that type.
            Machine.SetTriggerParameters<string>(Trigger.EnterKeyInstalledShow);
            Machine.SetTriggerParameters<string>(Trigger.EnterKeyKeyChanged);
            Machine.SetTriggerParameters<string>(Trigger.EnterKeyAccept);
            Machine.SetTriggerParameters<IOffer>(Trigger.OfferPayPalButtonClicked);
            Machine.SetTriggerParameters<IOffer>(Trigger.OfferFastSpringButtonClicked);

            Machine.Configure(State.Initial)
                .Permit(Trigger.BarrierShow, State.Barrier)
                .Permit(Trigger.OfferShow, State.Offer)
                .Permit(Trigger.EnterKeyInstalledShow, State.EnterKeyInstalled);
            // Closing the barrier skips the offer and goes straight to Completed.
            Machine.Configure(State.Barrier)
                .OnEntry(() => Raise(() => BarrierShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.OfferShow, State.Offer)
                .Permit(Trigger.CloseClicked, State.Completed);
            Machine.Configure(State.Offer)
                .OnEntry(() => Raise(() => OfferShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.OfferPayPalButtonClicked, State.OpenPayPalUrl)
                .Permit(Trigger.OfferFastSpringButtonClicked, State.OpenFastSpringUrl)
                .Permit(Trigger.OfferAlreadyHaveKeyClicked, State.EnterKey)
                .Permit(Trigger.CloseClicked, State.Completed);
            // OfferArgs wraps the offer fired with OfferPayPalButtonClicked. UrlOpened then moves
            // on to EnterKey.
            Machine.Configure(State.OpenPayPalUrl)
                .OnEntry(t => Raise(() => UrlPayPalOpening?.Invoke(this, OfferArgs(t.Parameters))))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            Machine.Configure(State.OpenFastSpringUrl)
                .OnEntry(t => Raise(() => UrlFastspringOpening?.Invoke(this, OfferArgs(t.Parameters))))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            // Typing and accepting are internal transitions: the state stays EnterKey, and
            // EnterKeyShow is not raised again on each keystroke. EnterKeyGetKey re-enters Offer,
            // which raises OfferShow again.
            Machine.Configure(State.EnterKey)
                .OnEntry(() => Raise(() => EnterKeyShow?.Invoke(this, EventArgs.Empty)))
                .InternalTransition(Trigger.EnterKeyKeyChanged, t => Raise(() => EnterKeyTyping?.Invoke(this, KeyArgs(t.Parameters))))
                .InternalTransition(Trigger.EnterKeyAccept, t => Raise(() => EnterKeyAccept?.Invoke(this, KeyArgs(t.Parameters))))
                .Permit(Trigger.SuccessDialogShow, State.SuccessDialog)
                .Permit(Trigger.EnterKeyGetKey, State.Offer)
                .Permit(Trigger.CloseClicked, State.Completed);
            Machine.Configure(State.EnterKeyInstalled)
                .OnEntry(t => Raise(() => EnterKeyInstalled?.Invoke(this, KeyArgs(t.Parameters))))
                .Permit(Trigger.CloseClicked, State.Completed);
            // The two entry actions run in the order added, so SuccessDialog is raised before
            // Completed. Neither this state nor Completed permits any trigger, so a later Fire
            // throws.
            Machine.Configure(State.SuccessDialog)
                .OnEntry(() => Raise(() => SuccessDialog?.Invoke(this, EventArgs.Empty)))
                .OnEntry(() => Raise(() => Completed?.Invoke()));
            Machine.Configure(State.Completed)
                .OnEntry(() => Raise(() => Completed?.Invoke()));
        }
    }
}
