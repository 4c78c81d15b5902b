using Monetization.Payments;

namespace Monetization.ResultHandlers
{
    public interface ICloseHandler
    {
        void HandleClose();
    }

    public interface IOfferResultHandler : ICloseHandler
    {
        void HandleAlreadyHaveKey();
        void HandlePayWithPayPal(IOffer offer);
        void HandlePayWithCard(IOffer offer);
    }

    public interface IEnterKeyResultHandler
    {
        void HandleKeyChanged(string key);
        void HandleEnteredKeyAccept(string key);
        void HandleGetKeyLink();
        void HandleReactivateKeyLink(string key);
        void HandleGetFreeKeyLink(string key);
    }

    public interface IBarrierHandler : ICloseHandler
    {
        void HandleAccept();
        void HandleShown();
    }

    public interface IGiftHandler
    {
        void HandleContinue();
        void HandleShown();
    }

    public interface ISurveyHandler
    {
        void HandleOk();
    }

    public interface IAlreadyHaveKeyResultHandler
    {
        void HandleEnteredKeyAccept(string key);
        void HandleShowDravoto2025Offer();
        void HandleKeyChanged(string key);
        void HandleCancel();
        void HandleReactivateKey(string key);
    }
}
