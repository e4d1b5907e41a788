/*
 * Declares the NI-SCOPE driver packages as static descriptors, each built once with the same
 * builder steps: a package name and localized display name, required, a minimum version, and the
 * host platforms it covers. The standard package spans Windows and Linux from version 20.0. The
 * others need 19.6 and are split by device family and host.
 */
using NationalInstruments.Core;
using NationalInstruments.Scope.SystemDesign.Resources;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Scope.SystemDesign.SystemManagement
{
    internal static class ScopePackageData
    {
        /// <summary>
        /// This is the only package here that covers both hosts, combining the two platform flags
        /// with a bitwise OR.
        /// </summary>
        public static readonly HardwareDriverPackageInfo StandardDriverPackage =
            HardwareDriverPackageInfo.CreateBuilder("ni-scope", LocalizedStrings.StandardDriverPackageDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion("20.0")
                .WithSupportedPlatforms(PlatformSupportType.WindowsHost | PlatformSupportType.LinuxHost)
                .Build();

        /// <summary>
        /// The Windows and Linux DAQ packages use different package names but share one display
        /// string and the 19.6 minimum.
        /// </summary>
        public static readonly HardwareDriverPackageInfo WindowsDriverPackageWithDaq =
            HardwareDriverPackageInfo.CreateBuilder("ni-scope-runtime-daqmx-devices", LocalizedStrings.DriverPackageWithDaqDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion("19.6")
                .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
                .Build();

        public static readonly HardwareDriverPackageInfo LinuxDriverPackageWithDaq =
            HardwareDriverPackageInfo.CreateBuilder("ni-scope-daqmx", LocalizedStrings.DriverPackageWithDaqDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion("19.6")
                .WithSupportedPlatforms(PlatformSupportType.LinuxHost)
                .Build();

        /// <summary>
        /// The 511x, 516x and 517x packages are for Windows hosts only. Their package names end in
        /// 5110, 5164 and 5170, while their display strings use the family names.
        /// </summary>
        public static readonly HardwareDriverPackageInfo WindowsDriverPackageWith511x =
            HardwareDriverPackageInfo.CreateBuilder("ni-scope-runtime-5110-devices", LocalizedStrings.DriverPackageWith511xDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion("19.6")
                .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
                .Build();

        public static readonly HardwareDriverPackageInfo WindowsDriverPackageWith516x =
            HardwareDriverPackageInfo.CreateBuilder("ni-scope-runtime-5164-devices", LocalizedStrings.DriverPackageWith516xDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion("19.6")
                .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
                .Build();

        public static readonly HardwareDriverPackageInfo WindowsDriverPackageWith517x =
            HardwareDriverPackageInfo.CreateBuilder("ni-scope-runtime-5170-devices", LocalizedStrings.DriverPackageWith517xDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion("19.6")
                .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
                .Build();
    }
}
