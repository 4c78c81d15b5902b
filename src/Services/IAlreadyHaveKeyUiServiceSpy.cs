/*
 * Exposes an already-have-key view model for reading, with a getter only.
 */
using Monetization.ViewModels;

namespace Monetization.Services
{
    public interface IAlreadyHaveKeyUiServiceSpy
    {
        IAlreadyHaveKeyViewModel AlreadyHaveKeyViewModel { get; }
    }
}
