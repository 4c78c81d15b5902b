namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IDiscountPriceProvider
    {
        decimal GetDiscountPrice();
        /// <summary>
        /// The discount in percent.
        /// </summary>
        int GetDiscount();
    }
}
