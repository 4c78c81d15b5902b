namespace Monetization.Services.TextProviders
{
    /// <summary>
    /// The texts of the discount offer panel.
    /// </summary>
    public interface IDiscountOfferTextProvider
    {
        string PackName { get; }
        string PackOffer { get; }
        string OfferText { get; }
        string TimerText { get; }
    }
}
