using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Compiler
{
	/// <summary>
	/// Message used when a recursion loop is detected.
	/// </summary>
	internal sealed class RecursionMessage : FrontOrBackEndCompilerMessage
	{
		/// <summary>
		/// The category is always RecursionCategory, which is what IsRecursionMessage tests for.
		/// </summary>
		public RecursionMessage(Element reportingElement, Element buildSpecSource, MessageSeverity severity,
			CompilePhase compilePhase, MessageDescriptor descriptor, List<DependentSourceItem> cycle, CompileSpecification compileSpecification,
			params string[] arguments)
			: base(reportingElement, buildSpecSource, severity, CompilerServiceErrorMessages.RecursionCategory, 
			compilePhase, descriptor, null, arguments, compileSpecification)
		{
			Cycle = cycle;
		}

		public List<DependentSourceItem> Cycle { get; private set; }
	}

	/// <summary>
	/// Recursion Message helpers.
	/// </summary>
	internal static class RecursionMessageHelpers
	{
		/// <summary>
		/// Determines if a message is a recursion message.
		/// </summary>
		/// <param name="message">The message to check for being a recursion message.</param>
		/// <param name="compileSpecification">compileSpecification of the outermost compile</param>
		/// <returns>True if is recursion message, false otherwise.</returns>
		public static bool IsRecursionMessage(this IMessage message, CompileSpecification compileSpecification)
		{
			// The cast relies on every message in RecursionCategory being a RecursionMessage; any
			// other IMessage with that category throws InvalidCastException. The && keeps the cast
			// from being reached for other categories.
			return message.Category == CompilerServiceErrorMessages.RecursionCategory &&
				((RecursionMessage)message).CompileSpecification == compileSpecification;
		}
	}

	/// <summary>
	/// A mutable counter in a reference type, so every holder of the box sees the same count.
	/// </summary>
	internal sealed class RetryCountBox
	{
		private int _retryCount;
		internal RetryCountBox()
		{
			// Counting starts at 1, not 0, so after the first IncrementRetryCount the count is 2.
			_retryCount = 1;
		}

		/// <summary>
		/// Get current retry count
		/// </summary>
		internal int RetryCount => _retryCount;

		internal void IncrementRetryCount()
		{
			++_retryCount;
		}
	}
}
