using NationalInstruments.SystemManagement;
using NationalInstruments.DCPower.SystemDesign.Resources;

namespace NationalInstruments.DCPower.SystemDesign.SystemManagement
{
    /// <summary>
    /// Class to declare all of the HardwareDriverPackageInfo instances used by this application.
    /// </summary>
    internal static class DCPowerPackageData
    {
        // Store item names that are used in the definitions below.
        private const string StoreItemName = "ni-dcpower";

        // Package define version strings
        private const string MinimumStandardVersion = "20.5";
        // 22.5 is the first version with support for ATOM Circuit Boards.
        // The new driver runtime package will depend on the previous version.
        private const string MinimumAtomicVersion = "22.5";
        
        #region Standard Driver Package

        /// <summary>Standard NI-DCPower driver.</summary>
        public static readonly HardwareDriverPackageInfo StandardDriverPackage =
            HardwareDriverPackageInfo.CreateBuilder(StoreItemName, LocalizedStrings.StandardDriverPackageDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion(MinimumStandardVersion)
                .WithSupportedPlatforms(PlatformSupportType.WindowsHost | PlatformSupportType.LinuxHost | PlatformSupportType.LinuxRealTime)
                .Build();

        /// <summary>Driver package with NI-DAQmx devices.</summary>
        public static readonly HardwareDriverPackageInfo WindowsDriverPackageWithDaq =
            HardwareDriverPackageInfo.CreateBuilder("ni-dcpower-runtime-daqmx-devices", LocalizedStrings.DriverPackageWithDaqDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion(MinimumStandardVersion)
                .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
                .Build();

        /// <summary>Supporting package for NI-DAQmx devices on Linux.</summary>
        public static readonly HardwareDriverPackageInfo LinuxDriverPackageWithDaq =
            HardwareDriverPackageInfo.CreateBuilder("ni-dcpower-daqmx", LocalizedStrings.DriverPackageWithDaqDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion(MinimumStandardVersion)
                .WithSupportedPlatforms(PlatformSupportType.LinuxHost | PlatformSupportType.LinuxRealTime)
                .Build();

        #endregion

        #region ATOM Driver Package

        /// <summary>Driver for ATOM devices.</summary>
        public static readonly HardwareDriverPackageInfo DriverPackageForAtomicDevices =
            HardwareDriverPackageInfo.CreateBuilder(StoreItemName, LocalizedStrings.StandardDriverPackageDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion(MinimumAtomicVersion)
                .WithSupportedPlatforms(PlatformSupportType.WindowsHost | PlatformSupportType.LinuxHost | PlatformSupportType.LinuxRealTime)
                .Build();

        /// <summary>Driver package with 416x devices.</summary>
        public static readonly HardwareDriverPackageInfo WindowsDriverPackageWith416x =
            HardwareDriverPackageInfo.CreateBuilder("ni-dcpower-runtime-416x-devices", LocalizedStrings.DriverPackageWith416xDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion(MinimumAtomicVersion)
                .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
                .Build();

        /// <summary>Supporting package for 416x devices on Linux Real-Time.</summary>
        public static readonly HardwareDriverPackageInfo LinuxRealTimeDriverPackageWith416x =
            HardwareDriverPackageInfo.CreateBuilder("ni-dcpower-416x", LocalizedStrings.DriverPackageWith416xDisplayName)
                .AsRequired(true)
                .WithMinimumRequiredVersion(MinimumAtomicVersion)
                .WithSupportedPlatforms(PlatformSupportType.LinuxRealTime)
                .Build();

        #endregion
    }
}
