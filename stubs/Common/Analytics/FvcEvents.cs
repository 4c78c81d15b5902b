// Stand-in for the maker's analytics library: the FVC events, keeping their constructor arguments.
using System;

namespace Analytics.Events.FVC {
	/// <param name="PaymentSystem">"PP" (PayPal) or "FS" (FastSpring).</param>
	public record ClickPaymentButtonEvent(string PackFullName, string PaymentSystem, string OfferType, Guid PaymentSessionId, string PurchaseFormSource, string Tunnel) : AnalyticsEvent;
	public record ClickAlreadyHaveKeyButtonEvent(string ItemName, string Source, string Tunnel) : AnalyticsEvent;
	public record ClickBuyTheKeyEvent(string ItemName, string Source, string Tunnel) : AnalyticsEvent;
	public record CloseSurveyButtonClickedEvent : AnalyticsEvent;
	public record GiraffeGoldPackShowFormEvent(Guid SessionId) : AnalyticsEvent;
	public record InsertKeyWindowWithKeyClosedEvent : AnalyticsEvent;
	public record InsertKeyWindowWithKeyEvent(string Key) : AnalyticsEvent;
	public record InsertKeyWindowWithOldKeyEvent(string Key, string Source) : AnalyticsEvent;
	public record KeyActivationLoadingWindowShowEvent : AnalyticsEvent;
	public record KeyActivationSuccessWindowClickEvent : AnalyticsEvent;
	public record KeyActivationSuccessWindowShowEvent(string Key) : AnalyticsEvent;
	public record MegaPackFastSpringOneYearClickEvent(Guid SessionId) : AnalyticsEvent;
	public record MegaPackFastSpringUnlimitedClickEvent(Guid SessionId) : AnalyticsEvent;
	public record MegaPackPayPalOneYearClickEvent(Guid SessionId) : AnalyticsEvent;
	public record MegaPackPayPalUnlimitedClickEvent(Guid SessionId) : AnalyticsEvent;
	public record ShowInsertKeyWindowEvent(string Source) : AnalyticsEvent;
	public record ShowPackOfferEvent(string PackFullName, bool IsTrial, string Source, string Tunnel) : AnalyticsEvent;
	public record ShowSurveyAfterOfferEvent : AnalyticsEvent;
	public record ReactivateKeyShowEvent : AnalyticsEvent;
	public record ReactivateKeySuccessEvent : AnalyticsEvent;
	public record ReactivateKeyFailedEvent : AnalyticsEvent;
}
