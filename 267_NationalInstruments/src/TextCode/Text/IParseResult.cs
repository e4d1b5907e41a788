using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// The result of a parse.
	/// </summary>
	public interface IParseResult
	{
		/// <summary>
		/// Gets the parse context.
		/// </summary>
		TextCodeParseContext ParseContext { get; }

		/// <summary>
		/// Gets the parse errors.
		/// </summary>
		IEnumerable<IParserError> ParseErrors { get; }

		/// <summary>
		/// Gets the semantic ranges.
		/// </summary>
		TextCodeSemanticRangeCollection SemanticRanges { get; }
	}
}
