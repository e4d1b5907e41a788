/*
 * Declares the driver packages that DMM support depends on. Each package is a static readonly
 * HardwareDriverPackageInfo built with the same builder chain: package name, localized display
 * name, required flag, minimum version and supported platforms. The standard package covers
 * Windows, Linux and PharLap and needs at least "20.0". The other four packages each target one
 * platform and need at least "19.1". The DAQ packages and the 408x packages come in pairs that
 * share a display name but differ in package name and platform.
 */
using NationalInstruments.PackageManagement;
using NationalInstruments.SystemManagement;
using static NationalInstruments.SystemManagement.PlatformSupportTypeHelpers;

namespace NationalInstruments.DMM.SystemDesign.SystemManagement
{
    /// <summary>
    /// The class holds no mutable state; callers only read these prebuilt package descriptions.
    /// </summary>
    static class DMMPackageData
    {
        // Standard driver package.
        public readonly static HardwareDriverPackageInfo StandardDriverPackage =
            HardwareDriverPackageInfo
            .CreateBuilder("selbedor", Resources.LocalizedStrings.StandardDriverPackageDisplayName)
            .AsRequired(true)
            .WithMinimumRequiredVersion("20.0")
            .WithSupportedPlatforms(SupportsWindowsOS | SupportsLinuxOS | SupportsPharLapOS)
            .Build();

        // Additional driver packages
        public readonly static HardwareDriverPackageInfo WindowsDriverPackageWithDaq =
            HardwareDriverPackageInfo
            .CreateBuilder("selbedor-runtime-daqmx-devices", Resources.LocalizedStrings.DriverPackageWithDaqDisplayName)
            .AsRequired(true)
            .WithMinimumRequiredVersion("19.1")
            .WithSupportedPlatforms(SupportsWindowsOS)
            .Build();

        /// <summary>
        /// Uses the same display name as the Windows DAQ package, so only the package name and
        /// platform tell the two apart.
        /// </summary>
        public readonly static HardwareDriverPackageInfo LinuxDriverPackageWithDaq =
            HardwareDriverPackageInfo
            .CreateBuilder("selbedor-daqmx", Resources.LocalizedStrings.DriverPackageWithDaqDisplayName)
            .AsRequired(true)
            .WithMinimumRequiredVersion("19.1")
            .WithSupportedPlatforms(SupportsLinuxOS)
            .Build();

        public readonly static HardwareDriverPackageInfo WindowsDriverPackageWith408x =
            HardwareDriverPackageInfo
            .CreateBuilder("selbedor-runtime-408x-devices", Resources.LocalizedStrings.DriverPackageWith408xDisplayName)
            .AsRequired(true)
            .WithMinimumRequiredVersion("19.1")
            .WithSupportedPlatforms(SupportsWindowsOS)
            .Build();

        /// <summary>
        /// The platform set here is PharLap only, so this entry and the Windows 408x package split
        /// by platform in the same way the DAQ pair does.
        /// </summary>
        public readonly static HardwareDriverPackageInfo LinuxRealTimeDriverPackageWith408x =
            HardwareDriverPackageInfo
            .CreateBuilder("selbedor-408x", Resources.LocalizedStrings.DriverPackageWith408xDisplayName)
            .AsRequired(true)
            .WithMinimumRequiredVersion("19.1")
            .WithSupportedPlatforms(SupportsPharLapOS)
            .Build();
    }
}
