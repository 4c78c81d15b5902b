/*
 * Tests the mega-pack selling state machine, started from Initial with a synchronous executor.
 * Triggers the current state does not permit throw and leave the state unchanged. After a key is
 * activated automatically, get-key leads back to the offer. Closing raises EnterKeyTypingClose
 * before Completed only when something was typed.
 */
using System;
using System.Collections.Generic;
using Common;
using Monetization.Packs.Mega;
using Xunit;
using MegaState = Monetization.Packs.Mega.MegaPackEverywhereSellingState;
using MegaTrigger = Monetization.Packs.Mega.MegaPackEverywhereStateMachineTrigger;

namespace Monetization.Tests {
	public class StateMachineTests {
		private static MegaPackEverywhereStateMachine Mega() {
			// The assertions made right after each Fire expect the event handlers to have run
			// already.
			return new MegaPackEverywhereStateMachine(new SynchronousExecutor(), MegaState.Initial, new ApplicationSettings());
		}

		[Fact]
		public void MegaMachine_RefusesTriggersTheStateDoesNotPermit() {
			var machine = Mega();
			Assert.Throws<InvalidOperationException>(() => machine.Fire(MegaTrigger.UrlOpened));
			// A refused trigger leaves the machine where it was.
			Assert.Equal(MegaState.Initial, machine.CurrentState);

			machine.Fire(MegaTrigger.OfferShow);
			Assert.Throws<InvalidOperationException>(() => machine.Fire(MegaTrigger.KeyRetrievedSuccessfully));
			Assert.Throws<InvalidOperationException>(() => machine.Fire(MegaTrigger.EnterKeyAccept, "KEY"));
			Assert.Equal(MegaState.Offer, machine.CurrentState);
		}

		[Fact]
		public void MegaRefusedReceivedKey_GetKeyLeadsBackToTheOffer() {
			var machine = Mega();
			var offers = 0;
			machine.OfferShow += (s, e) => offers++;
			machine.Fire(MegaTrigger.OfferShow);
			machine.Fire(MegaTrigger.KeyAutoActivationShow);
			machine.Fire(MegaTrigger.KeyRetrievedSuccessfully);
			Assert.True(machine.HasKeyBeenActivatedAutomatically());

			machine.Fire(MegaTrigger.EnterKeyGetKey);
			Assert.Equal(MegaState.Offer, machine.CurrentState);
			// OfferShow is raised twice: once by the first trigger and once on returning from
			// get-key.
			Assert.Equal(2, offers);
		}

		[Fact]
		public void MegaClose_RaisesEnterKeyTypingCloseBeforeCompleted_OnlyAfterTyping() {
			var log = new List<string>();
			var typed = Mega();
			var untyped = Mega();
			// Both machines write to one shared log and reach key entry through the
			// already-have-key trigger.
			foreach (var machine in new[] { typed, untyped }) {
				machine.EnterKeyTypingClose += (s, e) => log.Add("typing-close");
				machine.Completed += () => log.Add("completed");
				machine.Fire(MegaTrigger.OfferShow);
				machine.Fire(MegaTrigger.OfferAlreadyHaveKeyClicked);
			}

			typed.Fire(MegaTrigger.EnterKeyTyping, "K");
			// Two typing triggers still produce only one typing-close event when closing.
			typed.Fire(MegaTrigger.EnterKeyTyping, "KE");
			typed.Fire(MegaTrigger.CloseClicked);
			Assert.Equal(new[] { "typing-close", "completed" }, log);

			log.Clear();
			untyped.Fire(MegaTrigger.CloseClicked);
			// With no typing, closing raises Completed alone.
			Assert.Equal(new[] { "completed" }, log);
		}
	}
}
