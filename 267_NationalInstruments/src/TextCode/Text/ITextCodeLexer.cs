using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Splits text into tokens.
	/// </summary>
	public interface ITextCodeLexer : INamedLanguageService
	{
		/// <summary>
		/// Gets the next token.
		/// </summary>
		ITextCodeLexingResult GetNextToken(ITextCodeBufferReader reader, ITextCodeLexicalState state);

		/// <summary>
		/// Gets the default lexical state.
		/// </summary>
		ITextCodeLexicalState DefaultLexicalState { get; }
	}
}
