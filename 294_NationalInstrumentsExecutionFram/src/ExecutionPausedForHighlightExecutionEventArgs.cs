using System;
using System.Collections.Generic;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Tells that a debuggable function paused while its execution is highlighted: the wires whose values just
	/// changed, their new values (each target reads them its own way), and the bookkeeper the consumers tell when
	/// they are done showing them, so that the execution goes on.
	/// </summary>
	public abstract class ExecutionPausedForHighlightExecutionEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ExecutionPausedForHighlightExecutionEventArgs"/> class.
		/// </summary>
		/// <param name="wireIdentifiers">The identifiers of the wires whose values changed.</param>
		/// <param name="bookkeeper">Counts the consumers that have yet to finish.</param>
		protected ExecutionPausedForHighlightExecutionEventArgs(IEnumerable<string> wireIdentifiers, IHighlightExecutionEventBookkeeper bookkeeper)
		{
			WireIdentifiers = wireIdentifiers;
			Bookkeeper = bookkeeper;
		}

		/// <summary>Gets the identifiers of the wires whose values changed.</summary>
		public IEnumerable<string> WireIdentifiers { get; }

		/// <summary>Gets the bookkeeper the consumers tell when they are done.</summary>
		public IHighlightExecutionEventBookkeeper Bookkeeper { get; }

		/// <summary>Gets the new value of a wire.</summary>
		/// <param name="wireIdentifier">One of <see cref="WireIdentifiers"/>.</param>
		/// <returns>The value.</returns>
		public abstract object GetNewWireValue(string wireIdentifier);
	}
}
