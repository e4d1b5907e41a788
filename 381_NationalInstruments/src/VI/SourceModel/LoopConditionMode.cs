namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Enumeration defining the Process At Least 1x option
	/// </summary>
	public enum LoopConditionMode
	{
		/// <summary>
		/// The first value is the default value (zero), so an enum that is not set reads as
		/// ContinueIfTrue, not Unset.
		/// </summary>
		ContinueIfTrue, 

		StopIfTrue, 

		Infinite,

		/// <summary>
		/// Used internally by the compiler when not parsed
		/// </summary>
		Unset
	}
}
