namespace NationalInstruments.TextCode.Design
{
	/// <summary> LabVIEW IStatusBarSettingsViewModel </summary>
	public interface IStatusBarSettingsViewModel
	{
		/// <summary>
		/// Gets or sets the current caret position in relation to lines of text
		/// </summary>
		int CurrentCaretLine { get; set; }

		/// <summary>
		/// Gets or sets the current caret column in relation to horizontal placement.
		/// </summary>
		int CurrentCaretColumn { get; set; }

		/// <summary>
		/// Gets the text which represents the overwrite mode state
		/// </summary>
		string DisplayOverwriteMode { get; }

		/// <summary>
		/// Gets the total number of lines for the document.
		/// </summary>
		int TotalLines { get; }
	}
}
