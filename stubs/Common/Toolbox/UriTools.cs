// Stand-in for the maker's toolbox library: builds a URI with a query parameter set.
using System;

namespace Toolbox.UriTools {
	public class BuildUri {
		private readonly UriBuilder _builder;

		private BuildUri(string url) {
			_builder = new UriBuilder(url);
		}

		public static BuildUri FromString(string url) {
			return new BuildUri(url);
		}

		/// <summary>Sets the parameter, escaped, as the URI's query.</summary>
		public BuildUri AddOrReplaceParam(string name, string value) {
			_builder.Query = Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value ?? string.Empty);
			return this;
		}

		public Uri Please() {
			return _builder.Uri;
		}
	}
}
