// Stand-in for the maker's analytics library: the FAC events, keeping their constructor arguments.
using System;

namespace Analytics.Events.FAC {
	public record InfinitePackFastSpringOneYearClickEvent : AnalyticsEvent;
	public record InfinitePackFastSpringUnlimitedClickEvent : AnalyticsEvent;
	public record InfinitePackPayPalOneYearClickEvent : AnalyticsEvent;
	public record InfinitePackPayPalUnlimitedClickEvent : AnalyticsEvent;
	public record InfinitePackPurchaseFormShowEvent(Guid SessionId) : AnalyticsEvent;
	public record InfinitePackShowBarrierEvent : AnalyticsEvent;
}
