/*
 * Sale states of the premium pack downloader; the enum has no members.
 */
namespace Monetization.Packs.Downloader
{
    public enum PremiumPackSellingState
    {
    }
}
