/*
 * An offer's type, pack, product and total price, all read-only.
 */
namespace Monetization.Payments
{
    public interface IOffer
    {
        OfferType Type { get; }
        PackType Pack { get; }
        Products Product { get; }
        decimal TotalPrice { get; }
    }
}
