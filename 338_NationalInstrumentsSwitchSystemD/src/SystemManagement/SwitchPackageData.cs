/*
 * Static descriptions of the driver packages that switch hardware requires, each built from a
 * package identifier, a localized display name, a minimum version and the platforms it supports.
 * The standard package covers every listed platform, while the packages adding DAQ or CA4 support
 * are split by platform flags into a Windows variant and a Linux variant.
 */
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    internal static class SwitchPackageData
    {
        /// <summary>
        /// Every package here is marked required; platform flags combine with bitwise OR, so a
        /// single entry can apply to several host types.
        /// </summary>
        public static readonly HardwareDriverPackageInfo StandardDriverPackage =
           HardwareDriverPackageInfo.CreateBuilder("galdalor", Restricted.Switch.SystemDesign.Resources.LocalizedStrings.StardardDriverPackageDisplayName)
            .AsRequired(true)
            .WithMinimumRequiredVersion("20.0")
            .WithSupportedPlatforms(PlatformSupportType.WindowsHost | PlatformSupportType.LinuxHost | PlatformSupportType.LinuxRealTime)
            .Build();

        public static readonly HardwareDriverPackageInfo WindowsDriverPackageWithDaq =
           HardwareDriverPackageInfo.CreateBuilder("galdalor-runtime-daqmx-devices", Restricted.Switch.SystemDesign.Resources.LocalizedStrings.DriverPackageWithDaqDisplayName)
            .AsRequired(true)
            .WithMinimumRequiredVersion("23.5")
            .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
            .Build();

        /// <summary>
        /// Shares its display name with the Windows DAQ package, so only the identifier and
        /// platform flags tell the two apart.
        /// </summary>
        public static readonly HardwareDriverPackageInfo LinuxDriverPackageWithDaq =
          HardwareDriverPackageInfo.CreateBuilder("galdalor-daqmx", Restricted.Switch.SystemDesign.Resources.LocalizedStrings.DriverPackageWithDaqDisplayName)
           .AsRequired(true)
           .WithMinimumRequiredVersion("23.5")
           .WithSupportedPlatforms(PlatformSupportType.LinuxHost | PlatformSupportType.LinuxRealTime)
           .Build();

        public static readonly HardwareDriverPackageInfo WindowsDriverPackageWithCA4 =
           HardwareDriverPackageInfo.CreateBuilder("galdalor-runtime-ca4-devices", Restricted.Switch.SystemDesign.Resources.LocalizedStrings.DriverPackageWithCA4DisplayName)
            .AsRequired(true)
            .WithMinimumRequiredVersion("20.0")
            .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
            .Build();

        /// <summary>
        /// Unlike the Linux DAQ package, this one targets Linux real-time only, not Linux host.
        /// </summary>
        public static readonly HardwareDriverPackageInfo LinuxRealTimeDriverPackageWithCA4 =
          HardwareDriverPackageInfo.CreateBuilder("galdalor-ca4", Restricted.Switch.SystemDesign.Resources.LocalizedStrings.DriverPackageWithCA4DisplayName)
           .AsRequired(true)
           .WithMinimumRequiredVersion("20.0")
           .WithSupportedPlatforms(PlatformSupportType.LinuxRealTime)
           .Build();
    }
}
