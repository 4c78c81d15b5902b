/*
 * Declares an enum with no named members; default(PackSaleMessage) is still zero.
 */
namespace Monetization.Services
{
    public enum PackSaleMessage
    {
    }
}
