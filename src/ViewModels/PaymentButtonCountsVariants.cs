namespace Monetization.ViewModels
{
    /// <summary>
    /// How many payment buttons an offer screen shows.
    /// </summary>
    public enum PaymentButtonCountsVariants
    {
        OneButton,
        TwoButtons
    }
}
