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
			FirstButtonText = firstButtonText;
			Yes = yes;
			Cancel = cancel;
			No = no;
		}

		public string FirstButtonText { get; }
		public string Yes { get; }
		public string Cancel { get; }
		public string No { get; }
	}

	public class DravotoDialogShower : IDravotoDialogShower {
		public DravotoDialogShower() : this(null) { }

		public DravotoDialogShower(DravotoDialogButtonTextProvider buttonTextProvider) {
			ButtonTextProvider = buttonTextProvider;
		}

		public DravotoDialogButtonTextProvider ButtonTextProvider { get; }

		public void Show(string title, string text, DravotoDialogIcon icon) {
			Console.WriteLine("[" + icon + "] " + title + ": " + text);
		}
	}
}
