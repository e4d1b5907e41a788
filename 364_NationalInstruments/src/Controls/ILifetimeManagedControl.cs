namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a control whose initialization and uninitialization are managed externally.
	/// </summary>
	public interface ILifetimeManagedControl
	{
		/// <summary>
		/// Initializes the control once it is ready to be initialized.
		/// </summary>
		void InitializeControlWhenReady();

		/// <summary>
		/// Initializes the control.
		/// </summary>
		void InitializeControl();

		/// <summary>
		/// Uninitializes the control.
		/// </summary>
		void UninitializeControl();
	}
}
