namespace NationalInstruments.RemoteConfiguration.Wpf
{
	/// <summary>
	/// Denotes the state of the operation associated with <see cref="OperationViewModelBase"/>.
	/// </summary>
	public enum OperationState
	{
		/// <summary>
		/// Indicates that the operation is presently not proceeding, but is set to run.
		/// </summary>
		Pending,

		/// <summary>
		/// Indicates that the operation is currently running, typically in the background.
		/// </summary>
		Running,

		/// <summary>
		/// Indicates that the operation has concluded successfully.
		/// </summary>
		Succeeded,

		/// <summary>
		/// Indicates that the operation has concluded with errors.
		/// </summary>
		Failed,

		/// <summary>
		/// Indicates that the operation will not be run or is not necessary.
		/// </summary>
		NotApplicable,
	}
}
