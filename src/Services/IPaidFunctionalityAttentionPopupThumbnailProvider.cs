/*
 * Declares a paid-functionality popup thumbnail provider interface with no members.
 */
namespace Monetization.Services
{
    public interface IPaidFunctionalityAttentionPopupThumbnailProvider
    {
    }
}
