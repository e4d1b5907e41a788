/*
 * Declares five driver package descriptors, each built with the same fluent chain of package name,
 * display name, required flag, minimum version and supported platforms. The standard package
 * covers both Windows and Linux hosts with a minimum of 20.0. The other four each target a single
 * platform, all at 19.1: two for Windows hosts, one for Linux hosts and one for Linux real-time.
 * Every package is marked required.
 */
using NationalInstruments.Dmm.SystemDesign.Resources;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Dmm.SystemDesign.SystemManagement
{
  /// <summary>
  /// Two pairs share a display name: the two DAQ-device packages, and the two 408x packages. Within
  /// each pair, the packages differ only in package name and supported platform, so the platform
  /// flags are what tell them apart. The fields are built once, when the class is first used.
  /// </summary>
  internal static class DmmPackageData
  {
    /// <summary>
    /// Driver Package for Windows and Linux.
    /// </summary>
    public static readonly HardwareDriverPackageInfo StandardDriverPackage =
      HardwareDriverPackageInfo.CreateBuilder("selbedor", LocalizedStrings.StandardDriverPackageDisplayName)
      .AsRequired(true)
      .WithMinimumRequiredVersion("20.0")
      .WithSupportedPlatforms(PlatformSupportType.WindowsHost | PlatformSupportType.LinuxHost)
      .Build();

    /// <summary>
    /// Driver Package with DAQmx devices for Windows.
    /// </summary>
    public static readonly HardwareDriverPackageInfo WindowsDriverPackageWithDaq =
      HardwareDriverPackageInfo.CreateBuilder("selbedor-runtime-daqmx-devices", LocalizedStrings.DriverPackageWithDaqDisplayName)
      .AsRequired(true)
      .WithMinimumRequiredVersion("19.1")
      .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
      .Build();

    /// <summary>
    /// Driver Package with DAQmx for Linux;
    /// </summary>
    public static readonly HardwareDriverPackageInfo LinuxDriverPackageWithDaq =
      HardwareDriverPackageInfo.CreateBuilder("selbedor-daqmx", LocalizedStrings.DriverPackageWithDaqDisplayName)
      .AsRequired(true)
      .WithMinimumRequiredVersion("19.1")
      .WithSupportedPlatforms(PlatformSupportType.LinuxHost)
      .Build();

    /// <summary>
    /// Driver Package with 408x devices for Windows.
    /// </summary>
    public static readonly HardwareDriverPackageInfo WindowsDriverPackageWith408x =
      HardwareDriverPackageInfo.CreateBuilder("selbedor-runtime-408x-devices", LocalizedStrings.DriverPackageWith408xDisplayName)
      .AsRequired(true)
      .WithMinimumRequiredVersion("19.1")
      .WithSupportedPlatforms(PlatformSupportType.WindowsHost)
      .Build();

    /// <summary>
    /// Driver Package with 408x for Real Time.
    /// </summary>
    public static readonly HardwareDriverPackageInfo LinuxRealTimeDriverPackageWith408x =
      HardwareDriverPackageInfo.CreateBuilder("selbedor-408x", LocalizedStrings.DriverPackageWith408xDisplayName)
      .AsRequired(true)
      .WithMinimumRequiredVersion("19.1")
      .WithSupportedPlatforms(PlatformSupportType.LinuxRealTime)
      .Build();
  }
}
