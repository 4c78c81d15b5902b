/*
 * Declares one parameterless method that reports compatibility as a bool.
 */
namespace Monetization.Services
{
    public interface ICompatibilityChecker
    {
        bool IsCompatible();
    }
}
