namespace NationalInstruments.Core
{
	/// <summary>
	/// A target that log events are written to.
	/// </summary>
	public interface ILoggingEndpoint
	{
		/// <summary>
		/// Writes a log event.
		/// </summary>
		/// <param name="args">The event information.</param>
		void WriteLogEvent(LoggingEventArgs args);
	}
}
