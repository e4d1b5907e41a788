/*
 * Declares each driver package the FGEN plug-in can require, one HardwareDriverPackageInfo per
 * package name and platform set, each built once as a static readonly field. Every entry is marked
 * required and carries a minimum version. The same package name can appear more than once with
 * different platforms and minimums: "ni-fgen" has one entry for Windows host plus Linux real-time
 * and another for Linux host.
 */
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Fgen.SystemDesign.SystemManagement
{
    internal static class FgenPackageData
    {
        /// <summary>
        /// One combined flag covers both Windows host and Linux real-time. Linux host is split into
        /// its own entry because its minimum is 21.8.0 rather than 20.0.
        /// </summary>
        internal static readonly HardwareDriverPackageInfo StandardDriverPackage =
                HardwareDriverPackageInfo.CreateBuilder(
                    "ni-fgen",
                    Resources.LocalizedStrings.StandardDriverPackageDisplayName)
                 .AsRequired(true)
                 .WithMinimumRequiredVersion("20.0")
                 .WithSupportedPlatforms(PlatformSupportType.WindowsHost | PlatformSupportType.LinuxRealTime)
                 .Build();

        internal static readonly HardwareDriverPackageInfo LinuxHostStandardDriverPackage =
                HardwareDriverPackageInfo.CreateBuilder(
                    "ni-fgen",
                    Resources.LocalizedStrings.StandardDriverPackageDisplayName)
                 .AsRequired(true)
                 .WithMinimumRequiredVersion("21.8.0")
                 .WithSupportedPlatforms(PlatformSupportType.LinuxHost)
                 .Build();

        /// <summary>
        /// Windows uses the package name ni-fgen-runtime-daqmx-devices, while both Linux entries
        /// use ni-fgen-daqmx. All three share the DAQmx display name.
        /// </summary>
        internal static readonly HardwareDriverPackageInfo WindowsDriverPackageWithDaqmx =
                HardwareDriverPackageInfo.CreateBuilder(
                    "ni-fgen-runtime-daqmx-devices",
                    Resources.LocalizedStrings.DriverPackageWithDaqmxDisplayName)
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("19.1.0")
                        .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
                        .Build();

        internal static readonly HardwareDriverPackageInfo LinuxRealTimeDriverPackageWithDaqmx =
            HardwareDriverPackageInfo.CreateBuilder(
                        "ni-fgen-daqmx",
                        Resources.LocalizedStrings.DriverPackageWithDaqmxDisplayName)
                     .AsRequired(true)
                     .WithMinimumRequiredVersion("19.1.0")
                     .WithSupportedPlatforms(PlatformSupportType.LinuxRealTime)
                     .Build();

        /// <summary>
        /// This entry has the same package name and display name as the Linux real-time entry
        /// above. Only the platform flag and the minimum version differ, 21.8.0 here against 19.1.0
        /// there.
        /// </summary>
        internal static readonly HardwareDriverPackageInfo LinuxHostDriverPackageWithDaqmx =
            HardwareDriverPackageInfo.CreateBuilder(
                        "ni-fgen-daqmx",
                        Resources.LocalizedStrings.DriverPackageWithDaqmxDisplayName)
                     .AsRequired(true)
                     .WithMinimumRequiredVersion("21.8.0")
                     .WithSupportedPlatforms(PlatformSupportType.LinuxHost)
                     .Build();

        /// <summary>
        /// The 5433 package is declared for Windows host only.
        /// </summary>
        internal static readonly HardwareDriverPackageInfo WindowsDriverPackageWith5433 =
                HardwareDriverPackageInfo.CreateBuilder(
                    "ni-fgen-runtime-5433-devices",
                    Resources.LocalizedStrings.DriverPackageWith5433DisplayName)
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("19.1.0")
                        .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
                        .Build();
    }
}
