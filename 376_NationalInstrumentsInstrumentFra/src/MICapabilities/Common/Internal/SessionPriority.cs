namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
	/// <summary>
	/// The priority of a driver session.
	/// </summary>
	internal enum SessionPriority
	{
		/// <summary>
		/// default(SessionPriority) is HighPriority, not Undefined, because Undefined is -1.
		/// </summary>
		Undefined = -1,
		HighPriority = 0,
		LowPriority = 1
	}
}
