namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// IUserPreferencesPage is implemented by a page shown in the user preferences.
	/// </summary>
	public interface IUserPreferencesPage
	{
		/// <summary>
		/// Applies the changes made on this page.
		/// </summary>
		void CommitChanges();

		/// <summary>
		/// Discards the changes made on this page.
		/// </summary>
		void CancelChanges();
	}
}
