namespace Monetization.Payments
{
    /// <summary>
    /// The place in the app from which the premium pack purchase form was opened.
    /// </summary>
    public enum FvdPremiumPackPurchaseFormSource
    {
    }
}
