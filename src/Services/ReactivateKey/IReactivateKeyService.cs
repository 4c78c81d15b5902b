/*
 * Declares a key reactivation attempt returning a bool, plus handling of key validation results.
 */
using Common.Tools;

namespace Monetization.Services.ReactivateKey
{
    public interface IReactivateKeyService
    {
        void HandleKeyValidationResult(KeyValidationResult keyValidationResult);
        bool TryReactivateKey(string key);
    }
}
