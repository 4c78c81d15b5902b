using Monetization.Services;
using Xunit;

namespace Monetization.Tests.ServiceTests {
	public class AlreadyHaveKeyUiServiceTests {
		private readonly Navigator _navigator = new Navigator();
		private readonly Handler _handler = new Handler();

		private AlreadyHaveKeyUiService Show() {
			var service = new AlreadyHaveKeyUiService(_navigator);
			service.InitializeViewModel(Keys.Texts(), _handler);
			service.ShowEnterKey();
			return service;
		}

		[Theory]
		[InlineData(true, false, false, false, false, "thanks for Sale Pack", true, false)]
		[InlineData(false, false, false, false, false, "unsuccessful", false, true)]
		[InlineData(true, true, false, false, false, "illegal", false, true)]
		[InlineData(true, false, true, false, false, "other pc", false, true)]
		[InlineData(true, false, false, true, false, "this pc", false, true)]
		[InlineData(true, true, false, false, true, "expired", false, true)]
		public void ValidationResult_SetsTextAndIcon(bool valid, bool blackListed, bool otherPc, bool thisPc, bool expired, string text, bool checkmark, bool cross) {
			var service = Show();
			service.AlreadyHaveKeyViewModel.Key = "ABCD";

			service.ApplyKeyValidationResult(Keys.Result("ABCD", valid, blackListed, otherPc, thisPc, expired));

			var window = service.AlreadyHaveKeyViewModel;
			Assert.Equal((text, checkmark, cross, checkmark), (window.Text, window.IsCheckmarkVisible, window.IsCrossVisible, window.AcceptCommand.CanExecute(null)));
		}

		[Fact]
		public void TypingAcceptAndCancel_ReachTheHandler() {
			var service = Show();
			var window = service.AlreadyHaveKeyViewModel;
			Assert.Same(window, Assert.Single(_navigator.Shown));

			window.Key = "AB CD";
			service.ApplyKeyValidationResult(Keys.Result("ABCD"));
			window.AcceptCommand.Execute(null);
			window.CloseCommand.Execute(null);
			window.CloseCommand.Execute(null);

			Assert.Equal(new[] { "KeyChanged:ABCD", "Accept:ABCD", "Cancel" }, _handler.Calls);
		}
	}
}
