namespace NationalInstruments.Restricted.SystemConfiguration
{
	/// <summary>
	/// The values are consecutive from 16941057, but 16941071, 16941075 and 16941085 are skipped.
	/// Keep existing numbers unchanged when inserting members.
	/// </summary>
	internal enum SystemProperties
	{
		DeviceClass = 16941057,
		ProductId = 16941058,
		DnsServer = 16941059,
		FileSystem = 16941060,
		FirmwareRevision = 16941061,
		Gateway = 16941062,
		Hostname = 16941063,
		IpAddress = 16941064,
		IpAddressMode = 16941065,
		IsDst = 16941066,
		IsFactoryResetSupported = 16941067,
		IsFirmwareUpdateSupported = 16941068,
		IsLocked = 16941069,
		IsLockingSupported = 16941070,
		IsOnLocalSubnet = 16941072,
		IsRestartProtected = 16941073,
		HaltOnError = 16941074,
		IsRestartSupported = 16941076,
		MacAddress = 16941077,
		ProductName = 16941078,
		OperatingSystem = 16941079,
		SerialNumber = 16941080,
		SystemComment = 16941081,
		SystemState = 16941082,
		SubnetMask = 16941083,
		RepositoryLocation = 16941084,
		SystemResourceHandle = 16941086,
		InstalledApiVersion = 16941087,
		HasAdminPassword = 16941088
	}
}
