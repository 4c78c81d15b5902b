/*
 * Declares an additional-item text provider interface with no members.
 */
namespace Monetization.Services.TextProviders.AdditionalItems
{
    public interface IAdditionalItemTextProvider
    {
    }
}
