/*
 * Records when a key was last activated by writing the current local time to the
 * LastKeyActivationTime registry value.
 */
using System;
using System.Globalization;
using Common.Tools;

namespace Monetization.Services
{
    public class LastKeyActivationInfoSetter : ILastKeyActivationInfoSetter
    {
        private const string RegistryKey = "LastKeyActivationTime";
        private readonly IRegedit _regedit;

        public LastKeyActivationInfoSetter(IRegedit regedit)
        {
            _regedit = regedit;
        }

        public void SetLastKeyActivationTime()
        {
            using (var session = _regedit.OpenSession())
            {
                // The invariant culture keeps the stored text in the same format whatever the
                // user's regional settings are.
                session.SetValue(RegistryKey, DateTime.Now.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
