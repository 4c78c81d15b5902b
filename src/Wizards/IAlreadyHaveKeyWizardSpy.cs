/*
 * Exposes an already-have-key UI service spy through a read-only property.
 */
using Monetization.Services;

namespace Monetization.Wizards
{
    public interface IAlreadyHaveKeyWizardSpy
    {
        IAlreadyHaveKeyUiServiceSpy AlreadyHaveKeyUiService { get; }
    }
}
