namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Enables the UDR subsystem supporting a set of <see cref="UdrClass"/> instances.
	/// </summary>
	public interface IUdrTargetRegistration
	{
		/// <summary>
		/// Registers the <see cref="UdrClass"/> prior to flattening.
		/// </summary>
		/// <remarks>Recommend not performing any resource intensive operations
		/// within this method since it can be executed many times when connecting
		/// UDR members to subVIs (--indexing overhead.)</remarks>
		void RegisterUdrClass(UdrClass udrClass);

		/// <summary>
		/// Unregisters the udrClass.
		/// </summary>
		void UnregisterUdrClass(UdrClass udrClass);
		/// <summary>
		/// Applies a pending resource operation for registered UDR classes.
		/// </summary>
		void CommitResourceOperation(UdrResourceOperation operation);
	}
}
