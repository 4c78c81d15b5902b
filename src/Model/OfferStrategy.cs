/*
 * Names the offer strategies; only Frm2025 turns the 2025 offers on.
 */
namespace Monetization.Model
{
    public enum OfferStrategy
    {
        Regular = 0,
        Frm2025 = 1,
    }
}
