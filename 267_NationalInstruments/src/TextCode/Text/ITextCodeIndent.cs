using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Determines indentation.
	/// </summary>
	public interface ITextCodeIndent
	{
		/// <summary>
		/// Gets the amount to indent.
		/// </summary>
		int GetIndentAmount(ITextCodeContent codeContent, ITextCodeTokenReader reader, int defaultAmount, int tabSize, IParseResult parseResult);
	}
}
