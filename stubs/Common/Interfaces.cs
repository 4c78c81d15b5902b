// Stand-in for the maker's common library: a web client and a notifier.
using System;

namespace Common.Interfaces {
	public interface IWebClient {
		/// <summary>Returns the body of a successful GET; throws on a failed one.</summary>
		string GetString(Uri uri);
	}

	/// <summary>Implemented by the caller; raises Notify with its payload (e.g. a payment session).</summary>
	public interface INotifier {
		event Action<object> Notify;
	}
}
