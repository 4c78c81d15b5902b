namespace Monetization.Payments
{
    /// <summary>
    /// The way the user reached the offer; it picks the feature list shown.
    /// </summary>
    public enum OfferwallTunnel
    {
        Checkout,
        Dravoto,
        Banner,
        KingLevelForms
    }
}
