/*
 * Checks how the key-entry view models turn a key validation result into text, cross and checkmark
 * icons, offers and command availability. Make.Result builds a result from a flag string and
 * Make.KeyTexts supplies the texts. Each theory row pairs flags with the outcome expected.
 */
using Monetization.ViewModels;
using Xunit;

namespace Monetization.Tests {
	public class KeyEntryViewModelsTests {
		[Theory]
		[InlineData("", "Unsuccessful", true, false)]
		[InlineData("m", "Instructions", true, false)]
		[InlineData("eb", "Expired", true, false)]
		[InlineData("vr", "Expired", true, false)]
		[InlineData("vb", "Illegal", true, false)]
		[InlineData("vo", "OtherPc", true, false)]
		[InlineData("vt", "ThankYou", false, false)]
		public void EnterKey_TextCrossAndCheckmarkFollowTheResult(string flags, string text, bool cross, bool checkmark) {
			// IsVisible is set first because, as the last test shows, a hidden view model ignores
			// Key.
			var vm = new EnterKeyViewModel(Make.KeyTexts()) { IsVisible = true };
			vm.Key = "KEY-1";
			vm.KeyValidationResult = Make.Result(flags);
			// A tuple comparison reports all three values in one failure message.
			Assert.Equal((text, cross, checkmark), (vm.Text, vm.IsCrossVisible, vm.IsCheckmarkVisible));
		}

		[Fact]
		public void RenewalKey_OffersTheNewVersionInsteadOfAccepting() {
			var texts = Make.KeyTexts();
			var vm = new AlreadyHaveKeyViewModel(texts) { Key = "KEY-1" };
			var events = "";
			vm.OnAcceptButtonClicked += key => events += "accept ";
			vm.OnGetDravoto2025Clicked += () => events += "offer ";
			// On AlreadyHaveKeyViewModel this result shows the renewal offer and changes the OK
			// button text. Accept stays enabled but raises the offer event instead of the accept
			// event.
			vm.KeyValidationResult = Make.Result("vr");
			Assert.True(vm.IsRenewalKeyOfferVisible);
			Assert.Equal(texts.GetDravoto2025ButtonText, vm.OkButtonText);
			Assert.True(vm.AcceptCommand.CanExecute(null));
			vm.AcceptCommand.Execute(null);
			Assert.Equal("offer ", events);

			var enterKey = new EnterKeyViewModel(texts) { IsVisible = true, Key = "KEY-1" };
			// The same result on EnterKeyViewModel shows no offer and disables accept.
			enterKey.KeyValidationResult = Make.Result("vr");
			Assert.False(enterKey.IsRenewalKeyOfferVisible);
			Assert.False(enterKey.AcceptCommand.CanExecute(null));
		}

		[Theory]
		[InlineData("vb", true, true)]
		[InlineData("vb", false, false)]
		[InlineData("vbe", true, false)]
		[InlineData("vo", true, false)]
		public void FreeKey_OnlyForABlacklistedUnexpiredKeyWithReferral(string flags, bool referral, bool visible) {
			// The second constructor argument is the referral flag. Among these rows, only the
			// first shows the free key.
			var vm = new EnterKeyViewModel(Make.KeyTexts(), referral);
			vm.KeyValidationResult = Make.Result(flags);
			Assert.Equal(visible, vm.GetFreeKeyVisibility);
		}

		[Fact]
		public void EnterKey_TakesTheKeyOnlyWhileVisible_WithoutSpaces() {
			var vm = new EnterKeyViewModel(Make.KeyTexts());
			// While hidden, the key is dropped (null). Once visible, spaces are removed, so "AB
			// CD" becomes "ABCD".
			vm.Key = "AB CD";
			Assert.Null(vm.Key);
			vm.IsVisible = true;
			vm.Key = "AB CD";
			Assert.Equal("ABCD", vm.Key);
		}
	}
}
