namespace NationalInstruments.SystemConfiguration
{
	/// <summary>
	/// Values are implicit from 0, so inserting a member renumbers every member after it.
	/// </summary>
	public enum ComponentType
	{
		Standard,
		Hidden,
		System,
		Unknown,
		Startup,
		Image,
		Essential,
		SystemPackage,
		// Named by the remote-configuration model (408, 145) and declared nowhere; values chosen after the others.
		Firmware,
		SoftwareSet,
		BaseSystemImage,
		CRioImage,
		ApplicationInstaller
	}
}
