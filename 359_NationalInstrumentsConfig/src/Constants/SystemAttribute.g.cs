namespace NationalInstruments.Config.Constants
{
	using System;
	using NationalInstruments.Internal.SystemApi;

	static class SystemAttribute 
	{
		public static readonly AttributeTag StateString = (AttributeTag)0xD010000;
		public static readonly AttributeTag HaltOnIPFailure = (AttributeTag)0xD101000;
		public static readonly AttributeTag TcpFullDnsName = (AttributeTag)0xD114000;
		public static readonly AttributeTag ReservedBy = (AttributeTag)0xD11C000;
		public static readonly AttributeTag CurrentLocale = (AttributeTag)0xD11D000;
		public static readonly AttributeTag SupportedLocales = (AttributeTag)0xD11E000;
		public static readonly AttributeTag CurrentTime = (AttributeTag)0xD11F000;
		public static readonly AttributeTag TimeZone = (AttributeTag)0xD120000;
		public static readonly AttributeTag CurrentTimeOffset = (AttributeTag)0xD12B000;
		public static readonly AttributeTag TimeZoneOlson = (AttributeTag)0xD14E000;
		public static readonly AttributeTag PwdProtectResets = (AttributeTag)0xD121000;
		public static readonly AttributeTag UserData1 = (AttributeTag)0xD127000;
		public static readonly AttributeTag UserData2 = (AttributeTag)0xD128000;
		public static readonly AttributeTag PrimaryChangeLocked = (AttributeTag)0xD129000;
		public static readonly AttributeTag PrimaryAdapterItemName = (AttributeTag)0xD12A000;
		public static readonly AttributeTag Disk0Total = (AttributeTag)0xD122000;
		[Obsolete("Disk0Size has been renamed to Disk0Total")]
		public static readonly AttributeTag Disk0Size = (AttributeTag)0xD122000;
		public static readonly AttributeTag Disk0Free = (AttributeTag)0xD123000;
		[Obsolete("Disk0SizeFree has been renamed to Disk0Free")]
		public static readonly AttributeTag Disk0SizeFree = (AttributeTag)0xD123000;
		public static readonly AttributeTag MemoryPhysTotal = (AttributeTag)0xD150000;
		public static readonly AttributeTag MemoryPhysFree = (AttributeTag)0xD151000;
		public static readonly AttributeTag MemoryLargestBlock = (AttributeTag)0xD152000;
		public static readonly AttributeTag MemoryVirtTotal = (AttributeTag)0xD153000;
		public static readonly AttributeTag MemoryVirtFree = (AttributeTag)0xD154000;
		public static readonly AttributeTag SystemConfigurationAccess = (AttributeTag)0xD156000;
		public static readonly AttributeTag CurrentFilesystem = (AttributeTag)0xD157000;
		public static readonly AttributeTag SupportedFilesystems = (AttributeTag)0xD158000;
		public static readonly AttributeTag ImageDescription = (AttributeTag)0xD159000;
		public static readonly AttributeTag ImageId = (AttributeTag)0xD15A000;
		public static readonly AttributeTag ImageTitle = (AttributeTag)0xD15B000;
		public static readonly AttributeTag ImageVersion = (AttributeTag)0xD15C000;
		public static readonly AttributeTag SupportsWritableDipSwitches = (AttributeTag)0xD15D000;
		public static readonly AttributeTag UserDirectedSafeModeSwitch = (AttributeTag)0xD15E000;
		public static readonly AttributeTag ConsoleOutSwitch = (AttributeTag)0xD15F000;
		public static readonly AttributeTag IpResetSwitch = (AttributeTag)0xD160000;
	}
}
