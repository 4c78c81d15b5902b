// Stand-in for the maker's common library: navigation and licence-key services the caller implements, and the language mapper.
using System;
using System.Globalization;

namespace Common.Services {
	public interface INavigator {
		void NavigateTo(object viewModel);
		void CloseByInstance(object viewModel);
		/// <summary>Raised with the view model whose window has been shown.</summary>
		event Action<object> WindowShown;
	}

	public interface ILicenseKeySetter {
		void SetLicenseKey(string key);
	}

	public interface IFileCountSurveyDetector {
		bool IsMultipleFilesSurveyDetect();
	}

	public static class LanguageMapper {
		/// <summary>The two-letter language of the culture; Portuguese gives "br".</summary>
		public static string ResolveLanguage(CultureInfo culture) {
			var language = culture.TwoLetterISOLanguageName;
			return language == "pt" ? "br" : language;
		}
	}
}
