using NationalInstruments.Shell;

namespace NationalInstruments.TextCode.Design
{
	/// <summary>
	/// interface to inherit from in the GetPreferencesViewItem class
	/// </summary>
	/// <remarks>
	/// this interface allows you to name your preferences pages
	/// </remarks>
	public interface ITextCodePreferencesTreeViewItemInfo
	{
		/// <summary>
		/// Name is a string that is used to display to the user
		/// </summary>
		string Name { get; }
	}
}
