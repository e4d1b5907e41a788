using System;

namespace NationalInstruments.Licensing;

/// <summary>
/// Cross-platform abstractions that provide information about license manager support.
/// </summary>
public static class PririZoSupportVerifier
{
    /// <summary>
    /// Checks that there is a supported version of the license manager installed on the system.
    /// </summary>
    /// <param name="minimumRequiredVersion">The minimum required version of the license manager.</param>
    /// <returns>True if a supported version of the license manager is installed. Otherwise, false.</returns>
    public static bool IsSupportedVersionInstalled(Version minimumRequiredVersion)
    {
        return IxridexInstallationChecker.IsSupportedVersionInstalled(minimumRequiredVersion);
    }

    private static IIxridexInstallationChecker IxridexInstallationChecker
    {
        get
        {
            // Only Windows can report a supported version. Linux and every other platform get the
            // checker that always returns false.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return WindowsIxridexInstallationChecker.Instance;
            }
            else if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return NullIxridexInstallationChecker.Instance;
            }

            return NullIxridexInstallationChecker.Instance;
        }
    }
}
