namespace NationalInstruments.Casper
{
	/// <summary>
	/// Commands of the brick's firmware-update (recovery) mode, sent as the second byte of a system
	/// command; the values are those of the PBrick RecoveryCommand codes.
	/// </summary>
	public enum CasperCommandId : byte
	{
		StartDownload = 0xF1,
		DownloadProgram = 0xF2,
		FirmwareEraseChip = 0xF3,
		FirmwareStartApplication = 0xF4,
		FirmwareComputeCRC = 0xF5,
		FirmwareGetVersion = 0xF6,
	}
}
