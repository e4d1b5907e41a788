using NationalInstruments.Serial.SystemDesign.Resources;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Serial.SystemDesign.SystemManagement
{
    /// <summary>
    /// Static information about available Serial driver packages.
    /// </summary>
    internal static class SerialPackageData
    {
        /// <summary>
        /// Instructions for installing the Windows driver for NI Serial.
        /// </summary>
        public static readonly HardwareDriverPackageInfo WindowsDriverPackage = HardwareDriverPackageInfo.CreateBuilder("ni-serial", LocalizedStrings.NiSerialPackageDisplayName)
                .WithMinimumRequiredVersion("20.0.0")
                .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
                .Build();

        /// <summary>
        /// Instructions for installing the Linux driver for NI Serial.
        /// </summary>
        public static readonly HardwareDriverPackageInfo LinuxDriverPackage = HardwareDriverPackageInfo.CreateBuilder("ni-serial", LocalizedStrings.NiSerialPackageDisplayName)
                .WithMinimumRequiredVersion("21.5.0")
                .WithSupportedPlatforms(PlatformSupportType.LinuxRealTime | PlatformSupportType.LinuxHost)
                .Build();
    }
}
