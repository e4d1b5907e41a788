using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// How the operating system is told.
    /// </summary>
    public static partial class OSInformation
    {
        /// <summary>
        /// Unix platforms count as Linux; every other platform is Windows.
        /// </summary>
        private static OSType DetermineOSType()
        {
            return Environment.OSVersion.Platform == PlatformID.Unix ? OSType.Linux : OSType.Windows;
        }
    }
}
