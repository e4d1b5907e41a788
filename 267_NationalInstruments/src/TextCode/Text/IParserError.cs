using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// An error found by the parser.
	/// </summary>
	public interface IParserError
	{
		/// <summary> Gets the severity.</summary>
		ErrorLevel Level { get; }

		/// <summary> Gets or sets the error message.</summary>
		string ErrorMessage { get; set; }

		/// <summary> Gets the file the error is in.</summary>
		string File { get; }

		/// <summary> Gets the range of the error.</summary>
		PositionRange Range { get; }

		/// <summary> Gets or sets whether the error message needs translating.</summary>
		bool IsErrorMessageTranslatedNeeded { get; set; }

		/// <summary> Gets or sets the translatable error message.</summary>
		ITextCodeParserErrorMessage TextCodeParserErrorMessage { get; set; }
	}
}
