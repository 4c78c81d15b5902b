/*
 * Stores one license key in the registry under a configurable value name. It is encoded with
 * DataProtection on write and decoded on read. Registry and encoding errors during Save and Delete
 * are swallowed, so those calls fail silently. A registry error during Read gives an empty string.
 */
using System;
using Common.Tools;

namespace Monetization.Services
{
    public class LicenseStorage : ILicenseStorage
    {
        private readonly IRegedit _regedit;
        private readonly string _keyName;

        public LicenseStorage(
            IRegedit regedit,
            string keyName)
        {
            _regedit = regedit;
            _keyName = keyName;
        }

        public void Save(string key)
        {
            try
            {
                using (var session = _regedit.OpenSession())
                {
                    session.SetValue(_keyName, DataProtection.EncodeString(key));
                }
            }
            catch (Exception)
            {
                // Ignored
            }
        }

        public void Delete()
        {
            try
            {
                using (var session = _regedit.OpenSession())
                {
                    // Delete overwrites the value with an encoded random GUID instead of removing
                    // it, so a later Read returns that GUID text rather than an empty string.
                    session.SetValue(_keyName, DataProtection.EncodeString(Guid.NewGuid().ToString()));
                }
            }
            catch (Exception)
            {
                // Ignored
            }
        }

        public string Read()
        {
            var protectedValue = string.Empty;

            try
            {
                using (var session = _regedit.OpenReadonlySession())
                {
                    protectedValue = session.GetValue(_keyName, string.Empty);
                }
            }
            catch (Exception)
            {
                // Ignored
            }

            // A missing or empty value is returned as it is, without decoding. Decoding runs
            // outside the try, so a decode error reaches the caller.
            return string.IsNullOrEmpty(protectedValue) ? protectedValue : DataProtection.DecodeString(protectedValue);
        }
    }
}
