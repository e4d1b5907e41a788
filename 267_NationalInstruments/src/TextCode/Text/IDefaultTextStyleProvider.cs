using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Provides the default highlighting styles.
	/// </summary>
	public interface IDefaultTextStyleProvider
	{
		/// <summary> Gets the default text style.</summary>
		TextHighlightingStyle DefaultTextStyle { get; }

		/// <summary> Gets the comment style.</summary>
		TextHighlightingStyle CommentStyle { get; }

		/// <summary> Gets the keyword style.</summary>
		TextHighlightingStyle KeywordStyle { get; }

		/// <summary> Gets the string style.</summary>
		TextHighlightingStyle StringStyle { get; }

		/// <summary> Gets the character style.</summary>
		TextHighlightingStyle CharacterStyle { get; }

		/// <summary> Gets the type style.</summary>
		TextHighlightingStyle TypeStyle { get; }

		/// <summary> Gets the integer style.</summary>
		TextHighlightingStyle IntegerStyle { get; }

		/// <summary> Gets the real number style.</summary>
		TextHighlightingStyle RealNumberStyle { get; }

		/// <summary> Gets the operator style.</summary>
		TextHighlightingStyle OperatorStyle { get; }

		/// <summary> Gets the invalid token style.</summary>
		TextHighlightingStyle InvalidTokenStyle { get; }

		/// <summary> Gets the variable style.</summary>
		TextHighlightingStyle VariableStyle { get; }

		/// <summary> Gets the terminal variable style.</summary>
		TextHighlightingStyle TerminalVariableStyle { get; }

		/// <summary> Gets the function style.</summary>
		TextHighlightingStyle FunctionStyle { get; }

		/// <summary> Gets the excluded code style.</summary>
		TextHighlightingStyle ExcludedCodeStyle { get; }

		/// <summary> Gets all styles.</summary>
		IEnumerable<TextHighlightingStyle> Styles { get; }
	}
}
