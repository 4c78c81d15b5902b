/*
 * Wizard for the already-have-key flow, begun with Start and handling that flow's results.
 */
using Monetization.ResultHandlers;

namespace Monetization.Wizards
{
    public interface IAlreadyHaveKeyWizard : IAlreadyHaveKeyResultHandler
    {
        void Start();
    }
}
