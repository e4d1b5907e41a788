using NationalInstruments.SystemManagement;

namespace NationalInstruments.RealTime.SystemDiagram.Design
{
	/// <summary>
	/// Class contains constants for names of real time software.
	/// </summary>
	internal static class TargetPackageConstants
	{
		/// <summary>
		/// HardwareDriverPackageInfo package installer name for the nxg real-time runtime.
		/// </summary>
		public const string NxgRealTimePackageName = "ni-labview-nxg-realtime";

		/// <summary>
		/// HardwareDriverPackageInfo package installer name for the Linux real-time runtime.
		/// </summary>
		public const string CurrentRealTimePackageName = "ni-labview-realtime";
	}
}
