using System;
using Common;
using Common.Models;
using Common.Tools;
using Monetization.Payments;
using Stateless;
using State = Monetization.Packs.Mega.MegaPackEverywhereSellingState;
using Trigger = Monetization.Packs.Mega.MegaPackEverywhereStateMachineTrigger;

namespace Monetization.Packs.Mega
{
    /// <summary>
    /// Mega Pack Everywhere sale flow on Stateless; every event is raised through the executor.
    /// </summary>
    public class MegaPackEverywhereStateMachine : IMegaPackEverywhereStateMachine
    {
        private readonly IExecutor _executor;
        private readonly ApplicationSettings _applicationSettings;
        private readonly StateMachine<State, Trigger> _machine;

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
        public MegaPackEverywhereStateMachine(IExecutor executor, State initialState, ApplicationSettings applicationSettings)
        {
            _executor = executor;
            _applicationSettings = applicationSettings;
            _machine = new StateMachine<State, Trigger>(initialState);
            _machine.SetTriggerParameters<string>(Trigger.EnterKeyInstalledShow);
            _machine.SetTriggerParameters<string>(Trigger.EnterKeyTyping);
            _machine.SetTriggerParameters<string>(Trigger.EnterKeyAccept);
            _machine.SetTriggerParameters<IOffer>(Trigger.OfferPayPalButtonClicked);
            _machine.SetTriggerParameters<IOffer>(Trigger.OfferFastSpringButtonClicked);
            _machine.SetTriggerParameters<IOffer>(Trigger.StartFromCheckout);
            _machine.SetTriggerParameters<IOffer>(Trigger.StartFromDiscountCheckout);

            _machine.Configure(State.Initial)
                .Permit(Trigger.OfferShow, State.Offer)
                .Permit(Trigger.WebOfferShow, State.WebOffer)
                .Permit(Trigger.EnterKeyInstalledShow, State.EnterKeyInstalled)
                .Permit(Trigger.StartFromCheckout, State.OpenFastSpringUrl)
                .Permit(Trigger.StartFromDiscountCheckout, State.OpenFastSpringUrlFromDiscount);
            _machine.Configure(State.Offer)
                .OnEntry(() => Raise(() => OfferShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.OfferPayPalButtonClicked, State.OpenPayPalUrl)
                .Permit(Trigger.OfferFastSpringButtonClicked, State.OpenFastSpringUrl)
                .Permit(Trigger.OfferAlreadyHaveKeyClicked, State.EnterKey)
                .PermitDynamic(Trigger.CloseClicked, () => _applicationSettings.IsSurveyAlreadyShown ? State.DiscountOffer : State.Survey)
                .Permit(Trigger.KeyAutoActivationShow, State.WaitingForKey);
            _machine.Configure(State.Survey)
                .OnEntry(() => Raise(() => SurveyShow?.Invoke()))
                .InternalTransition(Trigger.CloseClicked, () => Raise(() => SurveyCloseClicked?.Invoke()))
                .Permit(Trigger.ContinueSurveyHandling, State.DiscountOffer)
                .Permit(Trigger.SurveyOkClicked, State.DiscountOffer);
            _machine.Configure(State.DiscountOffer)
                .OnEntry(() => Raise(() => DiscountOfferShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.OfferPayPalButtonClicked, State.OpenPayPalUrlFromDiscount)
                .Permit(Trigger.OfferFastSpringButtonClicked, State.OpenFastSpringUrlFromDiscount)
                .Permit(Trigger.OfferAlreadyHaveKeyClicked, State.EnterKey)
                .Permit(Trigger.CloseClicked, State.Completed)
                .Permit(Trigger.KeyAutoActivationShow, State.WaitingForKey);
            _machine.Configure(State.OpenPayPalUrl)
                .OnEntry(t => Raise(() => UrlPayPalOpening?.Invoke(OfferArgs(t.Parameters), false)))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            _machine.Configure(State.OpenFastSpringUrl)
                .OnEntry(t => Raise(() => UrlFastspringOpening?.Invoke(OfferArgs(t.Parameters), false)))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            _machine.Configure(State.OpenPayPalUrlFromDiscount)
                .OnEntry(t => Raise(() => UrlPayPalOpening?.Invoke(OfferArgs(t.Parameters), true)))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            _machine.Configure(State.OpenFastSpringUrlFromDiscount)
                .OnEntry(t => Raise(() => UrlFastspringOpening?.Invoke(OfferArgs(t.Parameters), true)))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            _machine.Configure(State.WebOffer)
                .OnEntry(() => Raise(() => WebOfferShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.KeyAutoActivationShow, State.WaitingForKey)
                .Permit(Trigger.CloseClicked, State.Completed);
            _machine.Configure(State.EnterKey)
                .OnEntry(() => Raise(() => EnterKeyShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.EnterKeyTyping, State.EnterKeyTyping)
                .InternalTransition(Trigger.EnterKeyAccept, t => Raise(() => EnterKeyAccept?.Invoke(this, KeyArgs(t.Parameters))))
                .Permit(Trigger.SuccessDialogShow, State.SuccessDialog)
                .Permit(Trigger.EnterKeyGetKey, State.Offer)
                .Permit(Trigger.CloseClicked, State.Completed)
                .Permit(Trigger.KeyAutoActivationShow, State.WaitingForKey);
            // Takes every other trigger from EnterKey; entering it from EnterKey does not raise EnterKeyShow again.
            _machine.Configure(State.EnterKeyTyping)
                .SubstateOf(State.EnterKey)
                .OnEntry(t => Raise(() => EnterKeyTyping?.Invoke(this, KeyArgs(t.Parameters))))
                .InternalTransition(Trigger.EnterKeyTyping, t => Raise(() => EnterKeyTyping?.Invoke(this, KeyArgs(t.Parameters))))
                .OnExit(t =>
                {
                    if (t.Trigger == Trigger.CloseClicked)
                    {
                        Raise(() => EnterKeyTypingClose?.Invoke(this, EventArgs.Empty));
                    }
                });
            _machine.Configure(State.WaitingForKey)
                .OnEntry(() => Raise(() => WaitingForKeyShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.KeyRetrievedSuccessfully, State.EnterReceivedKey)
                .Permit(Trigger.KeyRetrievalFailed, State.EnterKey);
            _machine.Configure(State.EnterReceivedKey)
                .OnEntry(() => Raise(() => EnterReceivedKeyShow?.Invoke(this, EventArgs.Empty)))
                .InternalTransition(Trigger.EnterKeyTyping, t => Raise(() => EnterKeyTyping?.Invoke(this, KeyArgs(t.Parameters))))
                .InternalTransition(Trigger.EnterKeyAccept, t => Raise(() => EnterKeyAccept?.Invoke(this, KeyArgs(t.Parameters))))
                .Permit(Trigger.SuccessDialogShow, State.SuccessDialog);
            _machine.Configure(State.EnterKeyInstalled)
                .OnEntry(t => Raise(() => EnterKeyInstalled?.Invoke(this, KeyArgs(t.Parameters))))
                .Permit(Trigger.CloseClicked, State.Completed);
            _machine.Configure(State.SuccessDialog)
                .OnEntry(() => Raise(() => SuccessDialog?.Invoke(this, EventArgs.Empty)))
                .OnEntry(() => Raise(() => Completed?.Invoke()));
            _machine.Configure(State.Completed)
                .OnEntry(() => Raise(() => Completed?.Invoke()));
        }

        public State CurrentState => _machine.State;

        public bool HasKeyBeenActivatedAutomatically()
        {
            return _machine.State == State.EnterReceivedKey;
        }

        public void Fire(Trigger trigger)
        {
            _machine.Fire(trigger);
        }

        public void Fire<TArg>(Trigger trigger, TArg arg)
        {
            _machine.Fire(new StateMachine<State, Trigger>.TriggerWithParameters<TArg>(trigger), arg);
        }

        private void Raise(Action raise)
        {
            _executor.Execute(raise);
        }

        private static OfferAcceptedEventArgs OfferArgs(object[] parameters)
        {
            return new OfferAcceptedEventArgs((IOffer)parameters[0]);
        }

        private static KeyChangedEventArgs KeyArgs(object[] parameters)
        {
            return new KeyChangedEventArgs((string)parameters[0]);
        }
    }
}
