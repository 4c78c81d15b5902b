/*
 * Factory returning an already-have-key wizard from a parameterless CreateInstance.
 */
namespace Monetization.Wizards
{
    public interface IAlreadyHaveKeyWizardFactory
    {
        IAlreadyHaveKeyWizard CreateInstance();
    }
}
