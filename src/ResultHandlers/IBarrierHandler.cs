/*
 * Declares barrier callbacks for accept and shown, plus close from ICloseHandler.
 */
namespace Monetization.ResultHandlers
{
    public interface IBarrierHandler : ICloseHandler
    {
        void HandleAccept();
        void HandleShown();
    }
}
