namespace Monetization.Payments
{
    /// <summary>
    /// The place in the app from which the Mega Pack purchase form was opened.
    /// </summary>
    public enum MegaPackPurchaseFormSource
    {
        MainMenu,
        FullBlockMainMenuDiscountButton,
        Banner,
        Checkout,
        KingLevelForms
    }
}
