using System;
using Common.Tools.License;
using Monetization.Packs;

namespace Monetization.Services
{
    /// <summary>
    /// Represents license informer to check if Mega Pack purchased/activated.
    /// </summary>
    public class MegaPackLicenseInformer : ILicenseInformer
    {
        /// <summary>
        /// Validity depends only on whether this pack is installed.
        /// </summary>
        private readonly IPack _pack;

        public event EventHandler LicenseUpdated;

        /// <summary>
        /// Initializes MegaPackLicenseInformer.
        /// </summary>
        /// <param name="pack">Pack whose installation state is checked.</param>
        public MegaPackLicenseInformer(IPack pack)
        {
            _pack = pack;
        }

        public bool EnsureLicenseIsValid()
        {
            return _pack.IsInstalled;
        }

        /// <summary>
        /// No key is exposed here; callers get an empty string.
        /// </summary>
        public string Key => string.Empty;

        /// <summary>
        /// Raises LicenseUpdated event.
        /// </summary>
        protected virtual void OnLicenseUpdated()
        {
            LicenseUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
