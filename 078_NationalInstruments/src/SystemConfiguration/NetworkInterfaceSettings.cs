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
		ApplyPrimaryApplyOthers
	}
}
