// Stand-in for the maker's licence library: the licence checker and informer the caller implements, and a licence holding its key.
using System;

namespace Common.Tools.License {
	public interface ILicenseChecker {
		KeyValidationResult CheckKey(string key, bool online);
	}

	public interface ILicenseInformer {
		event EventHandler LicenseUpdated;
		bool EnsureLicenseIsValid();
		string Key { get; }
	}

	public class License {
		/// <summary>Holds the key as given; it checks nothing by itself.</summary>
		public License(ILicenseChecker licenseChecker, string key) {
			Key = key;
		}

		public string Key { get; }
	}
}
