using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// A request to parse a document.
	/// </summary>
	public interface ITextCodeParseRequest
	{
		/// <summary> Gets the cancellation token.</summary>
		CompileCancellationToken CancellationToken { get; }

		/// <summary> Gets the full document text.</summary>
		string FullDocumentText { get; }

		/// <summary> Gets the last visible offset.</summary>
		int LastVisibleOffset { get; }

		/// <summary> Gets the token reader.</summary>
		ITextCodeTokenReader TokenReader { get; }

		/// <summary> Gets the element to parse.</summary>
		ITextCodeSemanticAnalysis ParseElement { get; }

		/// <summary> Converts a position to an offset.</summary>
		int PositionToOffset(TextPosition position);

		/// <summary> Converts an offset to a position.</summary>
		TextPosition OffsetToPosition(int offset);
	}
}
