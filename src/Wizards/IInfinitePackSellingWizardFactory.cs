/*
 * Factory returning an infinite pack selling wizard from a parameterless CreateInstance.
 */
namespace Monetization.Wizards
{
    public interface IInfinitePackSellingWizardFactory
    {
        IInfinitePackSellingWizard CreateInstance();
    }
}
