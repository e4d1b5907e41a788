namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Describes how changes in the application effect require restart.
	/// </summary>
	public enum ChangesRequireRestart
	{
		/// <summary>
		/// None of the changes require restart
		/// </summary>
		NoneRequireRestart,

		/// <summary>
		/// Some of the changes require restart
		/// </summary>
		SomeRequireRestart,

		/// <summary>
		/// All of the changes require restart
		/// </summary>
		AllRequireRestart,
	}

	/// <summary>
	/// Describes the state of the <see cref="SourceFile"/> when a "close"
	/// is called. The calling method should set the Status to one of these values in 
	/// their <see cref="DocumentCloseEditorVerb.Execute"/> method.
	/// </summary>
	public enum DocumentCloseEditorState
	{
		/// <summary>
		/// The document is in a state in which is should close immediately. Example: it hasn't been modified.
		/// </summary>
		CloseImmediately,

		/// <summary>
		/// The document can't be closed because closing was cancelled.
		/// </summary>
		CancelClose,

		/// <summary>
		/// The deletion is being delegated to another component. Example: the WaveScript verb defers
		/// to the SourceModel to save then close.
		/// </summary>
		WaitForDelegate,

		/// <summary>
		/// The verb that executed is still short-circuiting the closing procedure. That verb can use the special
		/// case <see cref="CloseCallback"/> provided via the caller chain to allow the close to continue. Example: Local variables
		/// close menu, which is managed by LocalVars custom logic.
		/// </summary>
		PromptUser,
	}

	/// <summary>
	/// Describes the purpose of the icon. This way the image can be modified if, 
	/// for instance, it is being used in a disabled state or even something greyscale.
	/// </summary>
	public enum DocumentTypeIconKind
	{
		/// <summary>
		/// Small icon typically 16x16.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "create", Justification = "TODO")]
		createNewSmallIcon,
		/// <summary>
		/// Large icon typically 32x32.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "create", Justification = "TODO")]
		createNewLargeIcon,
		/// <summary>
		/// Small icon typically 16x16.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "small")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
		smallIcon,
		/// <summary>
		/// Large icon typically 32x32.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "large")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
		largeIcon,
	}
}
