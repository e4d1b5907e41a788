namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// The result of lexing a token.
	/// </summary>
	public interface ITextCodeLexingResult
	{
		/// <summary> Gets the token id.</summary>
		int TokenId { get; }

		/// <summary> Gets the lexical state of the token.</summary>
		ITextCodeLexicalState TokenLexicalState { get; }

		/// <summary> Gets the next lexical state.</summary>
		ITextCodeLexicalState NextLexicalState { get; }
	}
}
