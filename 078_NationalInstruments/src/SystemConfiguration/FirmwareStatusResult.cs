namespace NationalInstruments.SystemConfiguration
{
	/// <summary>
	/// This class provides detailed firmware status information.
	/// </summary>
	public sealed class FirmwareStatusResult
	{
		/// <summary>
		/// Setters are internal, so outside code can read but not change a result.
		/// </summary>
		internal FirmwareStatusResult(FirmwareStatus status, string details)
		{
			this.Status = status;
			this.Details = details;
		}

		/// <summary>
		/// Gets the firmware status result.
		/// </summary>
		public FirmwareStatus Status { get; internal set; }

		/// <summary>
		/// Gets detalied firmware status information.
		/// </summary>
		public string Details { get; internal set; }
	}
}
