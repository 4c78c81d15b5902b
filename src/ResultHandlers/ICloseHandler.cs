/*
 * Declares the single close callback that the barrier and offer handlers extend.
 */
namespace Monetization.ResultHandlers
{
    public interface ICloseHandler
    {
        void HandleClose();
    }
}
