namespace NationalInstruments.SystemApi {

	/// <summary>
	/// Firmware state as the native library reports it; negative values are still in progress,
	/// zero and above are final. Other native values are cast in without a name.
	/// </summary>
	public enum FirmwareStatus {

    InProgress = -2,
	}
}
