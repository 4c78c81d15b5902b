/*
 * Drives AlreadyHaveKeyUiService against a recording navigator and handler. Each test shows the
 * enter-key window through Show, then works its view model and checks the texts, icons, the Accept
 * command and the calls forwarded to the handler.
 */
using Monetization.Services;
using Xunit;

namespace Monetization.Tests {
	public class AlreadyHaveKeyUiServiceTests {
		private readonly RecordingNavigator _navigator = new RecordingNavigator();
		private readonly RecordingHandlers _handler = new RecordingHandlers();

		private AlreadyHaveKeyUiService Show() {
			var service = new AlreadyHaveKeyUiService(_navigator);
			service.InitializeViewModel(Make.SalePackKeyTexts(), _handler);
			service.ShowEnterKey();
			return service;
		}

		/// <summary>
		/// Flags follow Make.Result. Only a plain valid key gives the thank-you text with the pack
		/// name put in, the checkmark and an enabled Accept. Each other row expects the cross and a
		/// disabled Accept.
		/// </summary>
		[Theory]
		[InlineData("v", "thanks for Sale Pack", true, false)]
		[InlineData("", "unsuccessful", false, true)]
		[InlineData("vb", "illegal", false, true)]
		[InlineData("vo", "other pc", false, true)]
		[InlineData("vt", "this pc", false, true)]
		[InlineData("vbe", "expired", false, true)]
		public void ValidationResult_SetsTextAndIcon(string flags, string text, bool checkmark, bool cross) {
			var service = Show();
			service.AlreadyHaveKeyViewModel.Key = "ABCD";

			service.ApplyKeyValidationResult(Make.Result(flags, "ABCD"));

			var window = service.AlreadyHaveKeyViewModel;
			Assert.Equal((text, checkmark, cross, checkmark), (window.Text, window.IsCheckmarkVisible, window.IsCrossVisible, window.AcceptCommand.CanExecute(null)));
		}

		[Fact]
		public void TypingAcceptAndCancel_ReachTheHandler() {
			var service = Show();
			var window = service.AlreadyHaveKeyViewModel;
			Assert.Same(window, Assert.Single(_navigator.Shown));

			window.Key = "AB CD";
			service.ApplyKeyValidationResult(Make.Result("v", "ABCD"));
			window.AcceptCommand.Execute(null);
			window.CloseCommand.Execute(null);
			// The second close is expected not to reach the handler again, so Cancel appears only
			// once in the recorded calls.
			window.CloseCommand.Execute(null);

			Assert.Equal(new[] { "KeyChanged:ABCD", "Accept:ABCD", "Cancel" }, _handler.Calls);
		}
	}
}
