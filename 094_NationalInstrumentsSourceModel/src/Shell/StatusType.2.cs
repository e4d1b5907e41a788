namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Enumerated constant used to indicate the nature of a status message.
	/// </summary>
	public enum StatusType
	{
		/// <summary>
		/// Indicates that the message is empty or the area is not used.
		/// </summary>
		None,

		/// <summary>
		/// Error status.
		/// </summary>
		Error,

		/// <summary>
		/// Warning status.
		/// </summary>
		Warning,

		/// <summary>
		/// Notification.
		/// </summary>
		Notification,

		/// <summary>
		/// Success message.
		/// </summary>
		Success,

		/// <summary>
		/// Status indicating a long running task is in process.
		/// </summary>
		Wait
	}
}
