/*
 * Defines the Mega Pack Everywhere sale as a Stateless machine whose states raise their events on
 * entry. A start trigger leads to the offer, the web offer, the installed-key screen or straight
 * into FastSpring checkout. Closing the offer passes through a survey, unless settings say it was
 * already shown, and then to a discount offer whose checkout states raise the same events with the
 * discount flag set. Automatic key retrieval waits in WaitingForKey and then ends in
 * EnterReceivedKey or EnterKey. All events go through Raise and the executor.
 */
using System;
using Common;
using Common.Models;
using Common.Tools;
using Monetization.Payments;
using State = Monetization.Packs.Mega.MegaPackEverywhereSellingState;
using Trigger = Monetization.Packs.Mega.MegaPackEverywhereStateMachineTrigger;

namespace Monetization.Packs.Mega
{
    /// <summary>
    /// Mega Pack Everywhere sale flow on Stateless; every event is raised through the executor.
    /// </summary>
    public class MegaPackEverywhereStateMachine : SellingStateMachineBase<State, Trigger>, IMegaPackEverywhereStateMachine
    {
        /// <summary>
        /// Read each time the offer is closed, to choose between Survey and DiscountOffer.
        /// </summary>
        private readonly ApplicationSettings _applicationSettings;

        public event EventHandler OfferShow;
        public event EventHandler WebOfferShow;
        public event EventHandler DiscountOfferShow;
        public event EventHandler EnterKeyShow;
        public event EventHandler EnterReceivedKeyShow;
        public event EventHandler WaitingForKeyShow;
        public event EventHandler SuccessDialog;
        public event EventHandler EnterKeyTypingClose;
        public event Action<OfferAcceptedEventArgs, bool> UrlPayPalOpening;
        public event Action<OfferAcceptedEventArgs, bool> UrlFastspringOpening;
        public event EventHandler<KeyChangedEventArgs> EnterKeyTyping;
        public event EventHandler<KeyChangedEventArgs> EnterKeyAccept;
        public event EventHandler<KeyChangedEventArgs> EnterKeyInstalled;
        public event Action SurveyShow;
        public event Action SurveyCloseClicked;
        public event Action Completed;

        /// <param name="applicationSettings">Tells whether the survey after the offer was already shown.</param>
        public MegaPackEverywhereStateMachine(IExecutor executor, State initialState, ApplicationSettings applicationSettings) : base(executor, initialState)
        {
            // The start triggers are permitted only from Initial, so a machine created in another
            // state cannot use them. Stateless runs no entry action for the initial state at
            // construction.
            _applicationSettings = applicationSettings;
            // The handlers cast the first parameter, so these seven triggers must be fired through
            // Fire<TArg> with a string or an IOffer.
            Machine.SetTriggerParameters<string>(Trigger.EnterKeyInstalledShow);
            Machine.SetTriggerParameters<string>(Trigger.EnterKeyTyping);
            Machine.SetTriggerParameters<string>(Trigger.EnterKeyAccept);
            Machine.SetTriggerParameters<IOffer>(Trigger.OfferPayPalButtonClicked);
            Machine.SetTriggerParameters<IOffer>(Trigger.OfferFastSpringButtonClicked);
            Machine.SetTriggerParameters<IOffer>(Trigger.StartFromCheckout);
            Machine.SetTriggerParameters<IOffer>(Trigger.StartFromDiscountCheckout);

            // The two StartFrom triggers enter FastSpring checkout directly, with the discount
            // flag false or true respectively; no trigger starts in PayPal checkout.
            Machine.Configure(State.Initial)
                .Permit(Trigger.OfferShow, State.Offer)
                .Permit(Trigger.WebOfferShow, State.WebOffer)
                .Permit(Trigger.EnterKeyInstalledShow, State.EnterKeyInstalled)
                .Permit(Trigger.StartFromCheckout, State.OpenFastSpringUrl)
                .Permit(Trigger.StartFromDiscountCheckout, State.OpenFastSpringUrlFromDiscount);
            // PermitDynamic reads the setting when CloseClicked fires: true goes to DiscountOffer
            // and false to Survey. Nothing in this class changes the setting.
            Machine.Configure(State.Offer)
                .OnEntry(() => Raise(() => OfferShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.OfferPayPalButtonClicked, State.OpenPayPalUrl)
                .Permit(Trigger.OfferFastSpringButtonClicked, State.OpenFastSpringUrl)
                .Permit(Trigger.OfferAlreadyHaveKeyClicked, State.EnterKey)
                .PermitDynamic(Trigger.CloseClicked, () => _applicationSettings.IsSurveyAlreadyShown ? State.DiscountOffer : State.Survey)
                .Permit(Trigger.KeyAutoActivationShow, State.WaitingForKey);
            // CloseClicked is internal here: it raises SurveyCloseClicked and the machine stays in
            // Survey. Only ContinueSurveyHandling or SurveyOkClicked leave this state, and both
            // lead to DiscountOffer.
            Machine.Configure(State.Survey)
                .OnEntry(() => Raise(() => SurveyShow?.Invoke()))
                .InternalTransition(Trigger.CloseClicked, () => Raise(() => SurveyCloseClicked?.Invoke()))
                .Permit(Trigger.ContinueSurveyHandling, State.DiscountOffer)
                .Permit(Trigger.SurveyOkClicked, State.DiscountOffer);
            // A close here ends the flow, so closing the offer reaches Completed at the latest
            // after Survey and DiscountOffer.
            Machine.Configure(State.DiscountOffer)
                .OnEntry(() => Raise(() => DiscountOfferShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.OfferPayPalButtonClicked, State.OpenPayPalUrlFromDiscount)
                .Permit(Trigger.OfferFastSpringButtonClicked, State.OpenFastSpringUrlFromDiscount)
                .Permit(Trigger.OfferAlreadyHaveKeyClicked, State.EnterKey)
                .Permit(Trigger.CloseClicked, State.Completed)
                .Permit(Trigger.KeyAutoActivationShow, State.WaitingForKey);
            // The plain checkout states pass false and the FromDiscount ones pass true, so
            // handlers can tell the discounted checkout apart. All four move to EnterKey on
            // UrlOpened.
            Machine.Configure(State.OpenPayPalUrl)
                .OnEntry(t => Raise(() => UrlPayPalOpening?.Invoke(OfferArgs(t.Parameters), false)))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            Machine.Configure(State.OpenFastSpringUrl)
                .OnEntry(t => Raise(() => UrlFastspringOpening?.Invoke(OfferArgs(t.Parameters), false)))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            Machine.Configure(State.OpenPayPalUrlFromDiscount)
                .OnEntry(t => Raise(() => UrlPayPalOpening?.Invoke(OfferArgs(t.Parameters), true)))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            Machine.Configure(State.OpenFastSpringUrlFromDiscount)
                .OnEntry(t => Raise(() => UrlFastspringOpening?.Invoke(OfferArgs(t.Parameters), true)))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            // The web offer has no checkout of its own; it leads only to key retrieval or to
            // Completed.
            Machine.Configure(State.WebOffer)
                .OnEntry(() => Raise(() => WebOfferShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.KeyAutoActivationShow, State.WaitingForKey)
                .Permit(Trigger.CloseClicked, State.Completed);
            // Unlike the Infinite flow, typing moves into the EnterKeyTyping substate, while
            // accepting stays internal.
            Machine.Configure(State.EnterKey)
                .OnEntry(() => Raise(() => EnterKeyShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.EnterKeyTyping, State.EnterKeyTyping)
                .InternalTransition(Trigger.EnterKeyAccept, t => Raise(() => EnterKeyAccept?.Invoke(this, KeyArgs(t.Parameters))))
                .Permit(Trigger.SuccessDialogShow, State.SuccessDialog)
                .Permit(Trigger.EnterKeyGetKey, State.Offer)
                .Permit(Trigger.CloseClicked, State.Completed)
                .Permit(Trigger.KeyAutoActivationShow, State.WaitingForKey);
            // Takes every other trigger from EnterKey; entering it from EnterKey does not raise EnterKeyShow again.
            Machine.Configure(State.EnterKeyTyping)
                .SubstateOf(State.EnterKey)
                .OnEntry(t => Raise(() => EnterKeyTyping?.Invoke(this, KeyArgs(t.Parameters))))
                .InternalTransition(Trigger.EnterKeyTyping, t => Raise(() => EnterKeyTyping?.Invoke(this, KeyArgs(t.Parameters))))
                .OnExit(t =>
                {
                    // This runs on every exit from the substate. Only a close raises
                    // EnterKeyTypingClose, and it is raised before Completed; leaving by
                    // SuccessDialogShow raises nothing here.
                    if (t.Trigger == Trigger.CloseClicked)
                    {
                        Raise(() => EnterKeyTypingClose?.Invoke(this, EventArgs.Empty));
                    }
                });
            // No close is permitted while waiting. A failure goes back to EnterKey, which raises
            // EnterKeyShow again.
            Machine.Configure(State.WaitingForKey)
                .OnEntry(() => Raise(() => WaitingForKeyShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.KeyRetrievedSuccessfully, State.EnterReceivedKey)
                .Permit(Trigger.KeyRetrievalFailed, State.EnterKey);
            // Editing and accepting are internal here, so HasKeyBeenActivatedAutomatically stays
            // true while the received key is changed.
            Machine.Configure(State.EnterReceivedKey)
                .OnEntry(() => Raise(() => EnterReceivedKeyShow?.Invoke(this, EventArgs.Empty)))
                .InternalTransition(Trigger.EnterKeyTyping, t => Raise(() => EnterKeyTyping?.Invoke(this, KeyArgs(t.Parameters))))
                .InternalTransition(Trigger.EnterKeyAccept, t => Raise(() => EnterKeyAccept?.Invoke(this, KeyArgs(t.Parameters))))
                .Permit(Trigger.SuccessDialogShow, State.SuccessDialog)
                .Permit(Trigger.EnterKeyGetKey, State.Offer);
            Machine.Configure(State.EnterKeyInstalled)
                .OnEntry(t => Raise(() => EnterKeyInstalled?.Invoke(this, KeyArgs(t.Parameters))))
                .Permit(Trigger.CloseClicked, State.Completed);
            // SuccessDialog is raised before Completed, and no trigger leaves this state.
            Machine.Configure(State.SuccessDialog)
                .OnEntry(() => Raise(() => SuccessDialog?.Invoke(this, EventArgs.Empty)))
                .OnEntry(() => Raise(() => Completed?.Invoke()));
            Machine.Configure(State.Completed)
                .OnEntry(() => Raise(() => Completed?.Invoke()));
        }

        /// <summary>
        /// Reads the current state only. For example, after SuccessDialogShow or EnterKeyGetKey
        /// moves the machine to SuccessDialog or Offer, it returns false.
        /// </summary>
        public bool HasKeyBeenActivatedAutomatically()
        {
            return Machine.State == State.EnterReceivedKey;
        }
    }
}
