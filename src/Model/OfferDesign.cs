namespace Monetization.Model
{
    /// <summary>
    /// The look of the offer window; each design provider returns one.
    /// </summary>
    public enum OfferDesign
    {
        Everywhere,
        Dravoto2026,
        Dravoto2027
    }
}
