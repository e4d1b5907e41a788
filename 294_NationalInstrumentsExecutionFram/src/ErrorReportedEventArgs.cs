using System.Globalization;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Represents a runtime error reported by a <see cref="ITopLevelExecutable"/> and provides the details about the error.
	/// </summary>
	public class ErrorReportedEventArgs : DiagramNotificationEventArgs
	{
		/// <summary>
		/// Initialized a new instance of the <see cref="ErrorReportedEventArgs"/> class.
		///
		/// Event args for error reported events.
		/// </summary>
		/// <param name="topLevelFunction">The top level function that caused the callback.</param>
		/// <param name="sourceFunction">The source diagram that caused the error.</param>
		/// <param name="sourceId">The source of id.</param>
		/// <param name="message">The message.</param>
		public ErrorReportedEventArgs(ITopLevelExecutable topLevelFunction, ITopLevelExecutable sourceFunction, string sourceId, string message)
			: base(sourceFunction, sourceId)
		{
			TopLevelFunction = topLevelFunction;
			Message = message;
		}

		/// <summary>
		/// Gets the top level executable that caused an error somewhere
		/// either at or below itself.
		/// </summary>
		public ITopLevelExecutable TopLevelFunction { get; private set; }

		/// <summary>
		/// Gets the message telling what the exception is.
		/// </summary>
		public string Message { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this is an out of memory error.
		/// </summary>
		/// <value><c>true</c> if out of memory; otherwise, <c>false</c>.</value>
		public virtual bool IsOutOfMemoryError
		{
			get { return false; }
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public sealed override string ToString()
		{
			// User string - do not localize
			return ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns a string that represents the current object, using the specified <see cref="CultureInfo"/>
		/// </summary>
		/// <param name="cultureInfo">Culture info to describe the formatting.</param>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public virtual string ToString(CultureInfo cultureInfo)
		{
			// The resource string is given top-level name, source name and message as arguments 0,
			// 1 and 2, in that order. It throws if either function is null.
			return string.Format(cultureInfo, ErrorReportedFormattingStrings.Default, TopLevelFunction.CompiledName, SourceFunction.CompiledName, Message);
		}
	}
}
