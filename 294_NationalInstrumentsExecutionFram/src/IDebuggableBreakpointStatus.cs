namespace NationalInstruments.ExecutionFramework
{
	// Written new (declared in no part): 357's DebugAggregator implements it over the debuggables it aggregates, and 259's
	// component operation service asks a function's master debuggable whether it is paused on one of its breakpoints.

	/// <summary>
	/// A debuggable function that tells whether it is paused on a breakpoint.
	/// </summary>
	public interface IDebuggableBreakpointStatus
	{
		/// <summary>Gets whether the function is paused on a breakpoint.</summary>
		/// <param name="breakpointIdentifier">The breakpoint's identifier (its location's identifier).</param>
		/// <returns>Whether it is paused there.</returns>
		bool IsPausedOnBreakpoint(string breakpointIdentifier);
	}
}
