/*
 * Singleton checker that always reports no supported version installed; PririZoSupportVerifier
 * falls back to it whenever the platform is not Win32NT.
 */
using System;

namespace NationalInstruments.Licensing;

internal sealed class NullIxridexInstallationChecker : IIxridexInstallationChecker
{
    private NullIxridexInstallationChecker()
    {
    }

    public bool IsSupportedVersionInstalled(Version minimumRequiredVersion)
    {
        return false;
    }

    public static IIxridexInstallationChecker Instance { get; } = new NullIxridexInstallationChecker();
}
