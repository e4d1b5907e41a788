namespace NationalInstruments.Core.IO
{
	/// <summary>
	/// Enum defining error polices for copying directories
	/// </summary>
	public enum CopyDirectoryErrorPolicy
	{
		/// <summary>
		/// Any item that that cannot be copied will be ignored
		/// </summary>
		IgnoreErrors,

		/// <summary>
		/// If any item cannot be copied, then all currently copied items
		/// will be cleaned up (best effort), and the operation will fail
		/// </summary>
		CleanupOnError
	}
}
