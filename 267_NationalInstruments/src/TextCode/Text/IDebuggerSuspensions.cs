using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Describes the suspended debuggers.
	/// </summary>
	public interface IDebuggerSuspensions
	{
		/// <summary>
		/// Gets the suspended debuggers.
		/// </summary>
		IEnumerable<TextCodeDebugger> SuspendedDebuggers { get; }

		/// <summary>
		/// Gets the active debugger.
		/// </summary>
		TextCodeDebugger ActiveDebugger { get; }
	}
}
