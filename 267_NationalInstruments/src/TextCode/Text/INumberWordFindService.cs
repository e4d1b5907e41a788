using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Recognizes numbers in text.
	/// </summary>
	public interface INumberWordFindService : INamedLanguageService
	{
		/// <summary>
		/// Gets the decimal separator.
		/// </summary>
		char DecimalSeparator { get; }

		/// <summary>
		/// Returns whether the text is a number.
		/// </summary>
		bool IsNumber(string text);
	}
}
