/*
 * Supplies the header, body and button texts for the unlimited downloads gift message, read from
 * resources each time a property is accessed.
 */
namespace Monetization.Services.TextProviders
{
    public class UnlimitedDownloadsGiftTextProvider : IGiftTextProvider
    {
        public string GiftHeaderText => Resources.Monetization.FVDUnlimitedDownloadsGiftHeaderText;
        public string GiftBodyText => Resources.Monetization.FVDUnlimitedDownloadsGiftBodyText;
        public string GiftButtonText => Resources.Monetization.FVDUnlimitedDownloadsGiftButtonText;
    }
}
