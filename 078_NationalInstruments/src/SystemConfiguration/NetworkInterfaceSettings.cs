namespace NationalInstruments.SystemConfiguration
{
	/// <summary>
	/// Values are implicit, 0 to 6, so their order is part of the contract.
	/// </summary>
	public enum NetworkInterfaceSettings
	{
		ResetPrimaryResetOthers,
		PreservePrimaryResetOthers,
		PreservePrimaryPreserveOthers,
		PreservePrimaryApplyOthers,
		ApplyPrimaryResetOthers,
		ApplyPrimaryPreserveOthers,
		ApplyPrimaryApplyOthers,
		// Named by the remote-configuration model (408) and declared nowhere; value chosen after the others.
		IPv4StaticSupportIPv6Automatic
	}
}
