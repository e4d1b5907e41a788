namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
	/// <summary>
	/// Describes when a session may be closed automatically.
	/// </summary>
	internal enum AutoCloseBehavior
	{
		/// <summary>
		/// None is the zero value, so an unset field reads as None rather than Never.
		/// </summary>
		None = 0,
		Never = 1,
		FromSameProcess = 2,
		FromAnyProcess = 3
	}
}
