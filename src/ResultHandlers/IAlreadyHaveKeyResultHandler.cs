/*
 * Declares the already-have-key callbacks: accepting, changing or reactivating a key, cancelling,
 * and showing an offer.
 */
namespace Monetization.ResultHandlers
{
    public interface IAlreadyHaveKeyResultHandler
    {
        void HandleEnteredKeyAccept(string key);
        void HandleShowDravoto2025Offer();
        void HandleKeyChanged(string key);
        void HandleCancel();
        void HandleReactivateKey(string key);
    }
}
