/*
 * Carries one caller-supplied offer label for the mega pack button; the public setter allows it to
 * be replaced later.
 */
namespace Monetization.Services.TextProviders
{
    public class MegaPackButtonTextProvider : IMegaPackButtonTextProvider
    {
        public MegaPackButtonTextProvider(string offerText)
        {
            OfferText = offerText;
        }

        public string OfferText { get; set; }
    }
}
