using Common.Tools;
using Monetization.Model;

namespace Monetization.Services.ReactivateKey
{
    public interface IReactivateKeyService
    {
        void HandleKeyValidationResult(KeyValidationResult keyValidationResult);
        bool TryReactivateKey(string key);
    }

    public interface IReactivateKeyApi
    {
        ReactivateResponse ReactivateKeyForMachine(string key, string guid);
    }

    public interface IReactivateKeyTextProvider
    {
        string ReactivationSuccessTitleText { get; }
        string ReactivationSuccessText { get; }
        string ReactivationFailedTitleText { get; }
        /// <summary>
        /// {0} is the date of the next possible activation.
        /// </summary>
        string ReactivationFailedText { get; }
    }
}
