// Stand-in for the maker's feature-toggle library: a toggle is on when its type name is listed in an environment variable.
using System;
using System.Linq;

namespace Toggling {
	public static class Configuration {
		/// <summary>True when MONETIZATION_TOGGLES (comma separated) names TToggle's class.</summary>
		public static bool IsEnabled<TToggle>() {
			var toggles = Environment.GetEnvironmentVariable("MONETIZATION_TOGGLES") ?? string.Empty;
			return toggles.Split(',').Any(name => name.Trim() == typeof(TToggle).Name);
		}
	}

	/// <summary>The build is the Foundling edition.</summary>
	public class FoundlingBuildConfigToggle { }

	/// <summary>The program works on a single track.</summary>
	public class SingleTrackWorkflowConfigToggle { }

	/// <summary>The build can download.</summary>
	public class DownloadEnabledBuildConfigToggle { }
}
