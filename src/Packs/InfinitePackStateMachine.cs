using System;
using Common.Models;
using Common.Tools;
using Monetization.Payments;
using Stateless;
using State = Monetization.Packs.InfinitePackSellingState;
using Trigger = Monetization.Packs.InfinitePackStateMachineTrigger;

namespace Monetization.Packs
{
    /// <summary>
    /// Infinite pack sale flow on Stateless; every event is raised through the executor.
    /// </summary>
    public class InfinitePackStateMachine : IInfinitePackStateMachine
    {
        private readonly IExecutor _executor;
        private readonly StateMachine<State, Trigger> _machine = new StateMachine<State, Trigger>(State.Initial);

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

        public InfinitePackStateMachine(IExecutor executor)
        {
            _executor = executor;
            _machine.SetTriggerParameters<string>(Trigger.EnterKeyInstalledShow);
            _machine.SetTriggerParameters<string>(Trigger.EnterKeyKeyChanged);
            _machine.SetTriggerParameters<string>(Trigger.EnterKeyAccept);
            _machine.SetTriggerParameters<IOffer>(Trigger.OfferPayPalButtonClicked);
            _machine.SetTriggerParameters<IOffer>(Trigger.OfferFastSpringButtonClicked);

            _machine.Configure(State.Initial)
                .Permit(Trigger.BarrierShow, State.Barrier)
                .Permit(Trigger.OfferShow, State.Offer)
                .Permit(Trigger.EnterKeyInstalledShow, State.EnterKeyInstalled);
            _machine.Configure(State.Barrier)
                .OnEntry(() => Raise(() => BarrierShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.OfferShow, State.Offer)
                .Permit(Trigger.CloseClicked, State.Completed);
            _machine.Configure(State.Offer)
                .OnEntry(() => Raise(() => OfferShow?.Invoke(this, EventArgs.Empty)))
                .Permit(Trigger.OfferPayPalButtonClicked, State.OpenPayPalUrl)
                .Permit(Trigger.OfferFastSpringButtonClicked, State.OpenFastSpringUrl)
                .Permit(Trigger.OfferAlreadyHaveKeyClicked, State.EnterKey)
                .Permit(Trigger.CloseClicked, State.Completed);
            _machine.Configure(State.OpenPayPalUrl)
                .OnEntry(t => Raise(() => UrlPayPalOpening?.Invoke(this, OfferArgs(t.Parameters))))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            _machine.Configure(State.OpenFastSpringUrl)
                .OnEntry(t => Raise(() => UrlFastspringOpening?.Invoke(this, OfferArgs(t.Parameters))))
                .Permit(Trigger.UrlOpened, State.EnterKey);
            _machine.Configure(State.EnterKey)
                .OnEntry(() => Raise(() => EnterKeyShow?.Invoke(this, EventArgs.Empty)))
                .InternalTransition(Trigger.EnterKeyKeyChanged, t => Raise(() => EnterKeyTyping?.Invoke(this, KeyArgs(t.Parameters))))
                .InternalTransition(Trigger.EnterKeyAccept, t => Raise(() => EnterKeyAccept?.Invoke(this, KeyArgs(t.Parameters))))
                .Permit(Trigger.SuccessDialogShow, State.SuccessDialog)
                .Permit(Trigger.EnterKeyGetKey, State.Offer)
                .Permit(Trigger.CloseClicked, State.Completed);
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
