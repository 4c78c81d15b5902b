/*
 * Declares the enter-key callbacks: key edits, acceptance, and three links, two of which take the
 * current key.
 */
namespace Monetization.ResultHandlers
{
    public interface IEnterKeyResultHandler
    {
        void HandleKeyChanged(string key);
        void HandleEnteredKeyAccept(string key);
        void HandleGetKeyLink();
        void HandleReactivateKeyLink(string key);
        void HandleGetFreeKeyLink(string key);
    }
}
