// Stand-in for the maker's common library: event data carrying a licence key.
using System;

namespace Common.Models {
	public class KeyChangedEventArgs : EventArgs {
		public KeyChangedEventArgs(string key) {
			Key = key;
		}

		public string Key { get; }
	}
}
