namespace NationalInstruments.Core
{
	/// <summary>
	/// A control whose pending edits can be committed.
	/// </summary>
	public interface ICommitableEditControl
	{
		/// <summary>
		/// Commits any pending edits.
		/// </summary>
		void CommitPendingEdits();
	}
}
