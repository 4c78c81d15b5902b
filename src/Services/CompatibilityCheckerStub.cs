/*
 * A compatibility checker that always returns the fixed answer it was given at construction.
 */
namespace Monetization.Services
{
    public class CompatibilityCheckerStub : ICompatibilityChecker
    {
        private readonly bool _isCompatible;

        public CompatibilityCheckerStub(bool isCompatible)
        {
            _isCompatible = isCompatible;
        }

        public bool IsCompatible()
        {
            return _isCompatible;
        }
    }
}
