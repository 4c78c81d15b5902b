/*
 * Declares the gift screen callbacks for continue and for being shown.
 */
namespace Monetization.ResultHandlers
{
    public interface IGiftHandler
    {
        void HandleContinue();
        void HandleShown();
    }
}
