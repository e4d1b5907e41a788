using System;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// The debugging state of an executable; the flags combine.
	/// </summary>
	[Flags]
	public enum DebugState
	{
		/// <summary>
		/// Not debugging.
		/// </summary>
		None = 0,

		/// <summary>
		/// Debugging is enabled.
		/// </summary>
		DebuggingEnabled = 0x01,

		/// <summary>
		/// Execution is paused.
		/// </summary>
		Paused = 0x02,

		/// <summary>
		/// A pause has been asked for.
		/// </summary>
		PauseDesired = 0x04,

		/// <summary>
		/// Execution moves one step at a time.
		/// </summary>
		SingleStepping = 0x08,

		/// <summary>
		/// Execution stopped at a breakpoint.
		/// </summary>
		Broken = 0x10,

		/// <summary>
		/// A step is in progress.
		/// </summary>
		Stepping = 0x20,
	}
}
