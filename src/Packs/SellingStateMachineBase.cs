using System;
using Common.Models;
using Common.Tools;
using Monetization.Payments;
using Stateless;

namespace Monetization.Packs
{
    /// <summary>
    /// A pack sale flow on Stateless: triggers carry a key (string) or an offer (IOffer), every event
    /// is raised through the executor, and a trigger the current state does not permit throws.
    /// </summary>
    public abstract class SellingStateMachineBase<TState, TTrigger>
    {
        private readonly IExecutor _executor;

        protected SellingStateMachineBase(IExecutor executor, TState initialState)
        {
            _executor = executor;
            Machine = new StateMachine<TState, TTrigger>(initialState);
        }

        protected StateMachine<TState, TTrigger> Machine { get; }

        public TState CurrentState => Machine.State;

        public void Fire(TTrigger trigger)
        {
            Machine.Fire(trigger);
        }

        public void Fire<TArg>(TTrigger trigger, TArg arg)
        {
            Machine.Fire(new StateMachine<TState, TTrigger>.TriggerWithParameters<TArg>(trigger), arg);
        }

        protected void Raise(Action raise)
        {
            _executor.Execute(raise);
        }

        protected static OfferAcceptedEventArgs OfferArgs(object[] parameters)
        {
            return new OfferAcceptedEventArgs((IOffer)parameters[0]);
        }

        protected static KeyChangedEventArgs KeyArgs(object[] parameters)
        {
            return new KeyChangedEventArgs((string)parameters[0]);
        }
    }
}
