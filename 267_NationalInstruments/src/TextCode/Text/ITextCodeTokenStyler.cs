using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Assigns highlighting styles to tokens.
	/// </summary>
	public interface ITextCodeTokenStyler : INamedLanguageService
	{
		/// <summary>
		/// Gets the style of the token.
		/// </summary>
		TextHighlightingStyle StyleToken(ITextCodeToken token);
	}
}
