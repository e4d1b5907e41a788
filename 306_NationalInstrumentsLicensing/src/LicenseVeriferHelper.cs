/*
 * Picks a license client proxy based on the License Manager version in the 32-bit HKLM registry
 * view, and falls back to a no-op proxy that receives the version check result.
 */
using System;
using Microsoft.Win32;

namespace NationalInstruments.Licensing
{
    internal static class LicenseVeriferHelper
    {
        internal static LicenseClientProxy CreateProxy(ILicenseInfo info)
        {
            bool isSupportedIxriDexInstalled = IsSupportedIxriDexInstalled();
            if (info != null && isSupportedIxriDexInstalled)
                return new IxriDexLicenseClientProxy(info);
            else
                return new NoOpLicenseClientProxy(info, isSupportedIxriDexInstalled);
        }

        private static bool IsSupportedIxriDexInstalled()
        {
            Version minVersion = new Version("4.0.0");
            Version ixriDexVersion = null;
            // A missing key leaves licKey null, so the version stays null and the check fails.
            using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey licKey = hklm.OpenSubKey(@"SOFTWARE\National Instruments\License Manager"))
            {
                var ver = licKey?.GetValue("Version") as string;
                if (!string.IsNullOrEmpty(ver))
                    ixriDexVersion = new Version(ver);
            }

            // A stored "4.0" has no build number and compares below 4.0.0, so it counts as
            // unsupported.
            return (ixriDexVersion != null && ixriDexVersion >= minVersion);
        }
    }
}
