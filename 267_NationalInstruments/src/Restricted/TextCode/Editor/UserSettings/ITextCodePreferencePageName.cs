namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings
{
	/// <summary>
	/// allows users to name their preference pages in the iEditor plugin preferences
	/// </summary>
	/// <remark> You should inherit this interface from your IEditorPlugin</remark>
	public interface ITextCodePreferencePageName
	{
		/// <summary> the tree item name </summary>
		string Name { get; }
	}
}
