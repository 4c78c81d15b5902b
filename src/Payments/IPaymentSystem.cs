namespace Monetization.Payments
{
    /// <summary>
    /// Opens the checkout of one payment provider; the program implements it.
    /// </summary>
    public interface IPaymentSystem
    {
        void Pay(PaymentInfo paymentInfo);
    }
}
