/*
 * An immutable offer whose constructor sets every property once. Currency exists only on this
 * class, so code holding an IOffer cannot read it.
 */
namespace Monetization.Payments
{
    public class Offer : IOffer
    {
        public Offer(decimal price, Products product, PackType pack, OfferType type, Currency currency)
        {
            TotalPrice = price;
            Product = product;
            Pack = pack;
            Type = type;
            Currency = currency;
        }

        public OfferType Type { get; }
        public PackType Pack { get; }
        public Products Product { get; }
        public decimal TotalPrice { get; }
        public Currency Currency { get; }
    }
}
