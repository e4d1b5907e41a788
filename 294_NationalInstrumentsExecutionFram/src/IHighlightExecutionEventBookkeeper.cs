namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Counts the consumers of a pause for execution highlighting that have yet to finish showing it; the paused
	/// execution goes on once each has said it is done.
	/// </summary>
	public interface IHighlightExecutionEventBookkeeper
	{
		/// <summary>
		/// Adds one consumer that is expected to call <see cref="DoneHandlingExecutionHighlighting"/>.
		/// </summary>
		void IncrementExpectedDoneMessagesCount();

		/// <summary>
		/// Tells that one consumer is done showing the highlighted values.
		/// </summary>
		void DoneHandlingExecutionHighlighting();
	}
}
