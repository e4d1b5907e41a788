namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Extension methods on the DebugState enum.
	/// </summary>
	public static class DebugStateExtensions
	{
		/// <summary>
		/// Determines whether the execution is paused.
		/// </summary>
		/// <param name="debugState">The debug state.</param>
		/// <returns>true if execution is paused on this debug state, otherwise false</returns>
		public static bool IsExecutionPaused(this DebugState debugState)
		{
			// Both flags must be set; PauseDesired alone does not count as paused.
			return debugState.HasFlag(DebugState.PauseDesired) && debugState.HasFlag(DebugState.SingleStepping);
		}
	}
}
