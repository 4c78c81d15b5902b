// Stand-in for the maker's dialogs library: "shows" a dialog by writing its title, text and icon to the console.
using System;

namespace Common.DravotoDialogs {
	public enum DravotoDialogIcon {
		Information,
		Success,
		Warning
	}

	public interface IDravotoDialogShower {
		void Show(string title, string text, DravotoDialogIcon icon);
	}

	public class DravotoDialogButtonTextProvider {
		public DravotoDialogButtonTextProvider(string firstButtonText, string yes, string cancel, string no) {
		}
	}

	public class DravotoDialogShower : IDravotoDialogShower {
		public DravotoDialogShower() { }

		public DravotoDialogShower(DravotoDialogButtonTextProvider buttonTextProvider) { }

		public void Show(string title, string text, DravotoDialogIcon icon) {
			Console.WriteLine("[" + icon + "] " + title + ": " + text);
		}
	}
}
