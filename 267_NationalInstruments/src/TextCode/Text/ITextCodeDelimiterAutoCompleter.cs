namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Completes delimiters automatically.
	/// </summary>
	public interface ITextCodeDelimiterAutoCompleter
	{
		/// <summary>
		/// Returns whether the token is a valid start delimiter.
		/// </summary>
		bool IsValidStartDelimiter(ITextCodeToken token);
	}
}
