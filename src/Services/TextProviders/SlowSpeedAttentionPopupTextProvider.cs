/*
 * Supplies the slow speed attention popup texts: a header, a subheader, and labels for the
 * slow-speed and fast-speed action buttons. Each is read from resources on every access.
 */
namespace Monetization.Services.TextProviders
{
    using Monetization.Resources;

    public class SlowSpeedAttentionPopupTextProvider : ISlowSpeedAttentionPopupTextProvider
    {
        public string Header => Monetization.SlowSpeedAttentionPopupHeaderText;
        public string Subheader => Monetization.SlowSpeedAttentionPopupSubheaderText;
        public string ActionWithSlowSpeedButtonText => Monetization.SlowSpeedAttentionPopupSlowSpeedButtonText;
        public string ActionWithFastSpeedButtonText => Monetization.SlowSpeedAttentionPopupFastSpeedButtonText;
    }
}
