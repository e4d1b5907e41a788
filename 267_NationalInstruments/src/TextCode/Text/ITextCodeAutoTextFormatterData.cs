namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Data passed to an automatic formatter.
	/// </summary>
	public interface ITextCodeAutoTextFormatterData
	{
		/// <summary> Gets whether tabs are converted to spaces.</summary>
		bool AutoConvertTabsToSpaces { get; }

		/// <summary> Gets the end offset.</summary>
		int EndOffset { get; }

		/// <summary> Gets the document text.</summary>
		string DocumentText { get; }

		/// <summary> Gets the header text.</summary>
		string HeaderText { get; }

		/// <summary> Gets the footer text.</summary>
		string FooterText { get; }

		/// <summary> Gets the start offset.</summary>
		int StartOffset { get; }

		/// <summary> Gets the tab size.</summary>
		int TabSize { get; }

		/// <summary> Gets what triggered formatting.</summary>
		FormatterTriggerType TriggerType { get; }

		/// <summary> Gets the character that triggered formatting.</summary>
		char TriggerCharacter { get; }
	}
}
