namespace Monetization.Services
{
    /// <summary>
    /// Checks compatibility.
    /// </summary>
    public class AlwaysNotCompatibleCompatibilityChecker : ICompatibilityChecker
    {
        /// <summary>
        /// Returns is subscription compatible.
        /// </summary>
        /// <returns> Whether subscription is compatible. </returns>
        public bool IsCompatible()
        {
            return false;
        }
    }
}
