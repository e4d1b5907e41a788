namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Counts the consumers of a debugging pre-event that have yet to finish handling it.
	/// </summary>
	public interface IDebuggingPreEventBookkeeper
	{
		/// <summary>
		/// Adds one consumer that is expected to call <see cref="DoneHandlingPreEvent"/>.
		/// </summary>
		void IncrementExpectedDoneMessagesCount();

		/// <summary>
		/// Tells that one consumer is done handling the pre-event.
		/// </summary>
		void DoneHandlingPreEvent();
	}
}
