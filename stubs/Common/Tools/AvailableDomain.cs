// Stand-in for the maker's common library: the domain the program's servers live under.
using System;

namespace Common.Tools.AvailableDomain {
	public static class AvailableDomain {
		/// <summary>The MONETIZATION_DOMAIN environment variable, or "localhost" when it is unset or empty.</summary>
		public static string Get() {
			var domain = Environment.GetEnvironmentVariable("MONETIZATION_DOMAIN");
			return string.IsNullOrWhiteSpace(domain) ? "localhost" : domain.Trim();
		}
	}
}
