using NationalInstruments.Shell;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// A page in the preferences tree.
	/// </summary>
	public interface ITextCodePreferencesTreeViewItem
	{
		/// <summary> Gets the content of the page.</summary>
		object PreferencesContent { get; }

		/// <summary> Discards the changes.</summary>
		void Cancel();

		/// <summary> Commits the changes.</summary>
		UserPreferencesChangeResults Commit();

		/// <summary> Resets the page to its defaults.</summary>
		void ResetToDefault();
	}
}
