/*
 * Picks the license client proxy by reading the license manager version from the 32-bit registry
 * view and comparing it with the minimum of 4.3.0.
 */
using Microsoft.Win32;
using System;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace NationalInstruments.Licensing
{
    internal static class LicenseVerifierHelper
    {
        internal static LicenseClientProxy CreateProxy(ILicenseInfo info)
        {
            bool supported = IsSupportedIxriDexInstalled();
            if (info != null && supported)
            {
                return new IxriDexLicenseClientProxy(info);
            }
            // A null info and an unsupported manager both fall back here; the passed flag lets
            // callers tell the two cases apart.
            return new NoOpLicenseClientProxy(info, supported);
        }

        private static readonly Version MinimumRequiredIxridexVersion = new Version("4.3.0");

        private static bool IsSupportedIxriDexInstalled()
        {
            Version ixridexVersion = null;
            using (RegistryKey localMachineKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey ixridexRegKey = localMachineKey.OpenSubKey("SOFTWARE\\National Instruments\\License Manager"))
            {
                // A missing key or an empty value leaves the version null, which counts as
                // unsupported.
                string ixridexVersionText = ixridexRegKey?.GetValue("Version", null) as string;
                if (!string.IsNullOrEmpty(ixridexVersionText))
                {
                    ixridexVersion = new Version(ixridexVersionText);
                }
            }
            // For example 4.2.9 fails the check, while 4.3.0 or 5.0 passes.
            return ixridexVersion != null && ixridexVersion >= MinimumRequiredIxridexVersion;
        }
    }
}
