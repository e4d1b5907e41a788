using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted.RealTime.SystemDiagram;

namespace NationalInstruments.RealTime.SystemDiagram.Design
{
	/// <summary>
	/// Class contains helper methods around registering real time software requirements.
	/// </summary>
	public static class RealTimeSoftwareUtilities
	{
		/// <summary>
		/// HardwareDriverPackageInfo package installer name for the real-time module.
		/// </summary>
		public const string RealTimePackageName = "ni-labview-nxg-5.0.0-realtime-module";

		/// <summary>
		/// The actual target state is a HardwareDriverPackageInfo required to be installed 
		/// on a real-time CompactRIO, ECU or LabVIEW RT target for the RTOS.
		/// </summary>
		public static readonly HardwareDriverPackageInfo NxgRealTimeSoftwarePackageForWindows =
			HardwareDriverPackageInfo.CreateBuilder(
					RealTimePackageName,
					NationalInstruments.Restricted.RealTime.SystemDiagram.Resources.LocalizedStrings.RealTimeModuleName)
				.AsRequired(true)
				.WithMinimumRequiredVersion("8.4.0")
				.WithDisplayVersion("5.1")
				.WithSupportedPlatforms(PlatformSupportType.WindowsHost)
				.Build();

		/// <summary>
		/// The actual target state is a HardwareDriverPackageInfo required to be installed 
		/// on a NXG real-time CompactRIO, ECU or LabVIEW RT target for the RTOS.
		/// </summary>
		public static readonly HardwareDriverPackageInfo NxgRealTimeSoftwarePackageForLinux =
			HardwareDriverPackageInfo.CreateBuilder(
				TargetPackageConstants.NxgRealTimePackageName,
				NationalInstruments.Restricted.RealTime.SystemDiagram.Resources.LocalizedStrings.RealTimeRuntimePackageName)
				.AsRequired(true)
				.WithMinimumRequiredVersion("20.1.9")
				.WithSupportedPlatforms(PlatformSupportType.LinuxRealTime)
				.Build();

		/// <summary>
		/// The actual target state is a HardwareDriverPackageInfo that may be installed 
		/// on a real-time CompactRIO, ECU or LabVIEW RT target for the RTOS.
		/// </summary>
		public static readonly HardwareDriverPackageInfo CurrentRealTimeSoftwarePackageForLinux =
			HardwareDriverPackageInfo.CreateBuilder(
				TargetPackageConstants.CurrentRealTimePackageName,
				NationalInstruments.Restricted.RealTime.SystemDiagram.Resources.LocalizedStrings.CurrentRealTimeRuntimePackageName)
				.AsRequired(false)
				.WithSupportedPlatforms(PlatformSupportType.LinuxRealTime)
				.Build();

		/// <summary>
		/// Helper method to register a RealTime <see cref="RequiredSoftwareService"/> for the given vi kind.
		/// </summary>
		public static void RegisterRealTimeRequiredSoftwareService<T>(IProcessServiceBuilderHelper helper)
			 where T : ProcessKind
		{
			// One service carries all three packages: the Windows module and the required Linux
			// runtime are marked as required, while the current Linux runtime is optional. Each
			// package is limited to its own platform through WithSupportedPlatforms.
			var requiredSoftwareServiceForWindows = new SimpleRequiredSoftwareService(NxgRealTimeSoftwarePackageForWindows,
				NxgRealTimeSoftwarePackageForLinux, CurrentRealTimeSoftwarePackageForLinux);
			// The service is registered under the ProcessKind given as T, so each kind that needs
			// real-time software must call this method for itself. Calling it once does not cover
			// any other kind.
			helper.RegisterService<RequiredSoftwareService, T>(requiredSoftwareServiceForWindows);
		}
	}
}
