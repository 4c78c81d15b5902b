/*
 * Declares a paid-functionality popup text provider interface with no members.
 */
namespace Monetization.Services
{
    public interface IPaidFunctionalityAttentionPopupTextProvider
    {
    }
}
