using System;

namespace Monetization.Services.KeyAutoActivation
{
    /// <summary>
    /// Fetches a bought key in the background and reports it or its failure.
    /// </summary>
    public interface IAutoActivationService
    {
        string Key { get; }
        event Action<string> KeyReceived;
        event Action KeyReceiveFailed;
        void StartTryingToReceiveKey(Guid paymentSessionId);
        void StopTryingToReceiveKeyAfter(TimeSpan time);
    }
}
