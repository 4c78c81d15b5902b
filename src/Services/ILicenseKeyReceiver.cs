using System.Threading;
using System.Threading.Tasks;

namespace Monetization.Services
{
    public interface ILicenseKeyReceiver
    {
        /// <summary>
        /// The bought key, or null when none came before the cancellation.
        /// </summary>
        Task<string> WaitForLicenseKeyAsync(string paramId, CancellationToken cancellationToken);
    }
}
