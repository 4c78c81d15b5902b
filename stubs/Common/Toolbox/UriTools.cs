// Stand-in for the maker's toolbox library: builds a URI with query parameters set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Toolbox.UriTools {
	public class BuildUri {
		private readonly UriBuilder _builder;
		private readonly List<KeyValuePair<string, string>> _parameters = new List<KeyValuePair<string, string>>();

		private BuildUri(string url) {
			_builder = new UriBuilder(url);
			foreach (var part in _builder.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)) {
				var pair = part.Split('=', 2);
				_parameters.Add(new KeyValuePair<string, string>(Uri.UnescapeDataString(pair[0]), pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : string.Empty));
			}
		}

		public static BuildUri FromString(string url) {
			return new BuildUri(url);
		}

		/// <summary>Sets the parameter, in place of an existing one of that name.</summary>
		public BuildUri AddOrReplaceParam(string name, string value) {
			var parameter = new KeyValuePair<string, string>(name, value ?? string.Empty);
			var index = _parameters.FindIndex(p => p.Key == name);
			if (index >= 0) {
				_parameters[index] = parameter;
			} else {
				_parameters.Add(parameter);
			}
			return this;
		}

		/// <summary>The URI with every parameter escaped into its query.</summary>
		public Uri Please() {
			_builder.Query = string.Join("&", _parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
			return _builder.Uri;
		}
	}
}
