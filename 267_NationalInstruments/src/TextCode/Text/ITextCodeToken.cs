namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// A lexical token.
	/// </summary>
	public interface ITextCodeToken
	{
		/// <summary> Gets the token id.</summary>
		int Id { get; }

		/// <summary> Gets the lexical state.</summary>
		ITextCodeLexicalState LexicalState { get; }

		/// <summary> Gets the start offset.</summary>
		int StartOffset { get; }

		/// <summary> Gets the end offset.</summary>
		int EndOffset { get; }

		/// <summary> Gets the token text.</summary>
		string TokenText { get; }
	}
}
