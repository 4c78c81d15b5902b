// Stand-in for the maker's common library: shared strings and the program's settings and location data.
using System;

namespace Common {
	/// <summary>Shared captions and dialog texts, plain English.</summary>
	public static class DravotoCommon {
		public const string BtnOk = "OK";
		public const string OK = "OK";
		public const string Yes = "Yes";
		public const string Cancel = "Cancel";
		public const string No = "No";
		public const string MegaPackInstalledSuccessButton = "Start using Mega Pack";
		public const string ReactivateButton = "Reactivate key";
		public const string ReactivateSuccessTitle = "Key reactivated";
		public const string ReactivateSuccessText = "Your key now works on this computer.";
		public const string ReactivateFailedTitle = "Key not reactivated";
		/// <summary>{0}: the date from which the key can be reactivated again.</summary>
		public const string ReactivateFailedText = "This key was moved to another computer recently. You can reactivate it again on {0}.";
	}

	public enum ApplicationName {
		Fvc,
		Fvd
	}

	public class ApplicationSettings {
		public Guid UserID { get; set; }
		public Guid SessionId { get; set; }
		public string CurrentApplicationShortName { get; set; }
		public ApplicationName CurrentApplication { get; set; }
		public string TargetedVersion { get; set; }
		/// <summary>Culture name, e.g. "en-US".</summary>
		public string Culture { get; set; }
		public bool IsSurveyAlreadyShown { get; set; }
	}

	public class GeoIpData {
		public string Country { get; set; }
		public string Region { get; set; }
		public string City { get; set; }
	}
}
