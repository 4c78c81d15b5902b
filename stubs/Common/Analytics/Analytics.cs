// Stand-in for the maker's analytics library: the analytics sink the caller implements and the base of every event.
namespace Analytics {
	/// <summary>Base of the events; each event is a record holding its constructor arguments.</summary>
	public abstract record AnalyticsEvent;

	public interface IAnalytics {
		void HandleEvent(AnalyticsEvent e);
		long GetElapsedMillis();
	}
}
