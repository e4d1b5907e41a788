using NationalInstruments.Digital.SystemDesign.Resources;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Digital.SystemDesign.SystemManagement
{
    /// <summary>
    /// Driver packages required by the digital modules; both are marked required and Windows-only,
    /// with the same minimum version.
    /// </summary>
    internal static class DigitalPackageData
    {
        /// <summary>
        /// Package information about System Design for NI Digital Pattern Driver. This package is common for most cards.
        /// </summary>
        public static readonly HardwareDriverPackageInfo StandardDriverPackage =
            HardwareDriverPackageInfo.CreateBuilder("ni-digital", LocalizedStrings.StandardDriverPackageDisplayName)
            .AsRequired(true)
            .WithMinimumRequiredVersion("20.6")
            .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
            .Build();

        /// <summary>
        /// Package information for System Design for NI Digital Pattern Driver for 657x series of devices
        /// </summary>
        public static readonly HardwareDriverPackageInfo DriverPackageWith657x =
            HardwareDriverPackageInfo.CreateBuilder("ni-digital-runtime-657x-devices", LocalizedStrings.DriverPackageWith657xDisplayName)
            .AsRequired(true)
            .WithMinimumRequiredVersion("20.6")
            .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
            .Build();
    }
}
