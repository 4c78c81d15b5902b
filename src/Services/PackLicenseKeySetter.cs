/*
 * Applies a license key by activating the wrapped pack. While the pack reports that it is
 * installed, the key is ignored.
 */
using Monetization.Packs;

namespace Monetization.Services
{
    public class PackLicenseKeySetter : Common.Services.ILicenseKeySetter
    {
        private readonly IPack _pack;

        public PackLicenseKeySetter(IPack pack)
        {
            _pack = pack;
        }

        public void SetLicenseKey(string key)
        {
            // An already activated pack is not activated again.
            if (!_pack.IsInstalled)
            {
                _pack.Activate(key);
            }
        }
    }
}
