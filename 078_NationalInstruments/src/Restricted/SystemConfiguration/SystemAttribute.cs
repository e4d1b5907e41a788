/*
 * Holds integer identifiers for system-level attributes such as time, locale, memory, disk and
 * image as constants, each distinct within this class. Like any const, each value is compiled into
 * the code that reads it.
 */
namespace NationalInstruments.Restricted.SystemConfiguration
{
	internal static class SystemAttribute
	{
		internal const int StateString = 218169344;

		internal const int HaltOnIPFailure = 219156480;

		/// <summary>
		/// 219234304 fills the gap between NetworkAttribute.TcpRequestPreviousIP and
		/// NetworkAttribute.TcpLeaseObtainedTime.
		/// </summary>
		internal const int TcpFullDnsName = 219234304;

		internal const int ReservedBy = 219267072;

		internal const int CurrentLocale = 219271168;

		internal const int SupportedLocales = 219275264;

		internal const int CurrentTime = 219279360;

		internal const int TimeZone = 219283456;

		internal const int CurrentTimeOffset = 219328512;

		internal const int TimeZoneOlson = 219471872;

		internal const int PwdProtectResets = 219287552;

		internal const int UserData1 = 219312128;

		internal const int UserData2 = 219316224;

		internal const int PrimaryChangeLocked = 219320320;

		internal const int PrimaryAdapterItemName = 219324416;

		internal const int Disk0Total = 219291648;

		internal const int Disk0Free = 219295744;

		internal const int MemoryPhysTotal = 219480064;

		internal const int MemoryPhysFree = 219484160;

		internal const int MemoryLargestBlock = 219488256;

		internal const int MemoryVirtTotal = 219492352;

		internal const int MemoryVirtFree = 219496448;

		internal const int SystemConfigurationAccess = 219504640;

		internal const int CurrentFilesystem = 219508736;

		internal const int SupportedFilesystems = 219512832;

		internal const int ImageDescription = 219516928;

		internal const int ImageId = 219521024;

		internal const int ImageTitle = 219525120;

		internal const int ImageVersion = 219529216;

		internal const int SupportsWritableDipSwitches = 219533312;

		internal const int UserDirectedSafeModeSwitch = 219537408;

		internal const int ConsoleOutSwitch = 219541504;

		internal const int IpResetSwitch = 219545600;

		/// <summary>
		/// This and the next three constants reuse the values of NetworkAttribute
		/// WlanActualChannelNumber, WlanIndoorUseOnly, WlanSupportedChannelNumbers and
		/// WlanSupportedCountryCodes, in that order, so an identifier is only meaningful together
		/// with its class.
		/// </summary>
		internal const int SafeModeVersion = 219676672;

		internal const int BootFlow = 219680768;

		internal const int ActualConnectedAddress = 219684864;

		internal const int ActualConnectedScheme = 219688960;
	}
}
