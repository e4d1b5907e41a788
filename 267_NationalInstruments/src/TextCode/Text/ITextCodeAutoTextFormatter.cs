using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Formats text automatically.
	/// </summary>
	public interface ITextCodeAutoTextFormatter
	{
		/// <summary>
		/// Formats the text.
		/// </summary>
		void Format(ITextCodeTextChange textChange, ITextCodeTokenReader reader, ITextCodeAutoTextFormatterData data, IParseResult parseResult);

		/// <summary>
		/// Gets the characters that trigger formatting.
		/// </summary>
		IEnumerable<char> TriggerCharacters { get; }
	}
}
