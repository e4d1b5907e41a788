using QuaneniaSoftware.Text;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Provides convert method to transform between document range, text selection context and text range
	/// </summary>
	public static partial class TextExtensions
	{
		/// <summary>
		/// Gets the snapshot of the text document, or null if the object is not a text document.
		/// </summary>
		/// <param name="codeContent">Object that might be a text document.</param>
		/// <returns>Null if not a text document, otherwise the current snapshot of the document.</returns>
		public static ITextSnapshot GetSnapshot(this ITextCodeContent codeContent)
		{
			var textDocument = codeContent as ITextDocument;
			if (textDocument != null)
				return textDocument.CurrentSnapshot;
			
			return null;
		}

		/// <summary>
		/// Convert this document range to a text snapshot at the same location
		/// </summary>
		/// <param name="range">
		/// The document range range to convert
		/// </param>
		/// <returns>
		/// The text snapshot range range
		/// </returns>
		public static TextSnapshotRange ToSnapshotRange(this DocumentRange range)
		{
			// Invalid ranges map to the Quanenia deleted sentinel, so callers check IsDeleted and
			// not a null snapshot.
			if (range.IsInvalid)
				return TextSnapshotRange.Deleted;

			return new TextSnapshotRange(range.Snapshot, range.StartOffset, range.EndOffset);
		}

		/// <summary>
		/// Converts a text range to a text snapshot range which is used by Quanenia.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <param name="codeContent">Current code content which contains the range</param>
		/// <returns>A snapshot range in the current snapshot of <paramref name="codeContent"/>, or Deleted.</returns>
		public static TextSnapshotRange ToSnapshotRange(this ITextOffsetRange range, ITextCodeContent codeContent)
		{
			// Only an ICodeDocument has a current snapshot, so any other content yields Deleted.
			var document = codeContent as ICodeDocument;
			if (document == null)
				return TextSnapshotRange.Deleted;
			else
				return new TextSnapshotRange(document.CurrentSnapshot, range.StartOffset, range.EndOffset);
		}

		/// <summary>
		/// Converts a ITextOffsetRange to a TextRange.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <returns>TextRange that represents the ITextOffsetRange.</returns>
		public static TextRange ToQuaneniaRange(this ITextOffsetRange range)
		{
			if (range.IsInvalid)
				return TextRange.Deleted;
			else
				return new TextRange(range.StartOffset, range.EndOffset);
		}

		/// <summary>
		/// Converts a ITextPosition to a TextPosition.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <returns>TextPosition that represents the ITextPosition.</returns>
		public static QuaneniaSoftware.Text.TextPosition ToQuaneniaPosition(this NationalInstruments.Core.TextPosition position)
		{
			if (position.IsInvalid)
				return QuaneniaSoftware.Text.TextPosition.Empty;
			else
				return new QuaneniaSoftware.Text.TextPosition(position.Line, position.Column);
		}

		/// <summary>
		/// Converts a ITextPositionRange to a TextPositionRange.
		/// </summary>
		/// <param name="range">The range.</param>
		/// <returns>TextPositionRange that represents the ITextPositionRange.</returns>
		public static TextPositionRange ToQuaneniaPositionRange(this ITextPositionRange range)
		{
			if (range.IsInvalid)
				return TextPositionRange.Empty;
			else
				return new TextPositionRange(range.StartLine, range.StartColumn, range.EndLine, range.EndColumn);
		}

		/// <summary>
		/// Converts a TextPosition to a ITextPosition.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <returns>ITextPosition that represents the TextPosition.</returns>
		public static NationalInstruments.Core.TextPosition ToTextPosition(this QuaneniaSoftware.Text.TextPosition position)
		{
			// An empty Quanenia position maps to Invalid, the reverse of ToQuaneniaPosition.
			if (!position.IsEmpty)
				return new NationalInstruments.Core.TextPosition(position.Line, position.Character);
			else
				return NationalInstruments.Core.TextPosition.Invalid;
		}

		/// <summary>
		/// Intersects the current text snapshot range with another text snaphot text and returns the intersection of the ranges.
		/// </summary>
		/// <param name="first">The first text snapshot range.</param>
		/// <param name="second">The second text snapshot range.</param>
		/// <returns>A text snapshot range containing the intersection of the two ranges, or a deleted range if they do not overlap.</returns>
		public static TextSnapshotRange Intersect(this TextSnapshotRange first, TextSnapshotRange second)
		{
			// A deleted input on either side makes the whole result deleted. This stops a missing
			// range from widening or narrowing the other one.
			if (first.IsDeleted || second.IsDeleted)
				return TextSnapshotRange.Deleted;

			// Adjust for different snapshots
			if (first.Snapshot != second.Snapshot)
				second = second.TranslateTo(first.Snapshot, TextRangeTrackingModes.Default);

			// Check for overlap
			if (!first.OverlapsWith(second))
				return TextSnapshotRange.Deleted;

			// Determine overlap boundaries
			int start = Math.Max(first.StartOffset, second.StartOffset);
			// Both ends come from the intersection of two overlapping ranges, so end is never
			// below start. For example, 10..30 and 20..40 give 20..30.
			int end = Math.Min(first.EndOffset, second.EndOffset);

			return new TextSnapshotRange(first.Snapshot, start, end);
		}

		/// <summary>
		/// Combines the current text snapshot range with another text snaphot range and returns a new combined range.
		/// </summary>
		/// <param name="first">The first text snapshot range.</param>
		/// <param name="others">The others to combine in a combined range.</param>
		/// <returns>
		/// A text snapshot range containing the combined ranges, or a deleted range if both are deleted ranges.
		/// </returns>
		public static TextSnapshotRange CombineWith(this TextSnapshotRange first, params TextSnapshotRange[] others)
		{
			// With no other ranges, the first range is returned unchanged, even if it is deleted.
			if (others.Length == 0)
				return first;

			// The snapshot stays null until the first non-deleted range is seen. A null snapshot
			// at the end means every range was deleted.
			ITextSnapshot mostRecentSnapshot = null;
			int? minOffset = null;
			int? maxOffset = null;
			if (!first.IsDeleted)
			{
				mostRecentSnapshot = first.Snapshot;
				minOffset = first.StartOffset;
				maxOffset = first.EndOffset;
			}

			foreach(var other in others)
			{
				if (other.IsDeleted)
					continue;

				// Adjust for different snapshots
				var secondTranslated = other;
				// Each range is moved onto the snapshot gathered so far before its offsets are
				// compared. Offsets from different snapshots would otherwise mix positions from
				// different versions of the text.
				if (mostRecentSnapshot != null && mostRecentSnapshot != secondTranslated.Snapshot)
					secondTranslated = secondTranslated.TranslateTo(mostRecentSnapshot, TextRangeTrackingModes.Default);

				mostRecentSnapshot = secondTranslated.Snapshot;
				// The null-coalescing operator seeds the minimum and maximum from the first live
				// range. For example, a deleted first range combined with 5..8 and 2..6 gives
				// 2..8.
				minOffset = Math.Min(secondTranslated.StartOffset, minOffset ?? secondTranslated.StartOffset);
				maxOffset = Math.Max(secondTranslated.EndOffset, maxOffset ?? secondTranslated.EndOffset);
			}

			if (mostRecentSnapshot != null)
				return new TextSnapshotRange(mostRecentSnapshot, minOffset.Value, maxOffset.Value);
			else
				return TextSnapshotRange.Deleted;
		}

		/// <summary>
		/// Converts a TextSnapshotRange to a TextRange.
		/// </summary>
		/// <param name="range">The snapshot range.</param>
		/// <returns>A TextRange that represents the TextSnapshotRange.</returns>
		public static TextOffsetRange ToTextRange(this TextSnapshotRange range)
		{
			if (range.IsDeleted)
				return TextOffsetRange.Invalid;
			else
				return new TextOffsetRange(range.StartOffset, range.EndOffset);
		}

		/// <summary>
		/// Converts a TextSnapshotRange to a DocumentRange.
		/// </summary>
		/// <param name="range">The snapshot range.</param>
		/// <returns>A DocumentRange that represents the TextSnapshotRange.</returns>
		public static DocumentRange ToDocumentRange(this TextSnapshotRange range)
		{
			if (range.IsDeleted)
				return DocumentRange.Invalid;
			else
				return new DocumentRange(range.ToTextRange(), range.Snapshot);
		}

		/// <summary>
		/// Translates a text position to a text position within the specified code content.
		/// </summary>
		/// <param name="position">The text position.</param>
		/// <param name="codeContent">The object whose position to translate to if this position is in a different document.</param>
		/// <returns>
		/// A new position within the specified code content.
		/// </returns>
		public static NationalInstruments.Core.TextPosition ToPositionInDocument(this ITextPosition position, ITextCodeContent codeContent)
		{
			if (position == null || position.IsInvalid)
				return NationalInstruments.Core.TextPosition.Invalid;

			// Position is not in the code content.
			if (!codeContent.Contains(position))
				return NationalInstruments.Core.TextPosition.Invalid;

			// A new position is built from the line and column, so the result is a plain value and
			// not the caller's ITextPosition.
			return new NationalInstruments.Core.TextPosition(position.Line, position.Column);
		}

		/// <summary>
		/// Creates a zero width DocumentRange from an ITextPosition based on the passed resolver.
		/// </summary>
		/// <param name="position">The text position</param>
		/// <param name="codeContent">The object use to resolve this TextPosition to a new document if required.</param>
		/// <returns>
		/// A new DocumentRange that is zero width and corresponds to the TextPosition.
		/// </returns>
		public static DocumentRange ToRangeInDocument(this ITextPosition position, ITextCodeContent codeContent)
		{
			var objPos = position.ToPositionInDocument(codeContent);
			if (objPos.IsInvalid)
				return DocumentRange.Invalid;

			var offset = codeContent.PositionToOffset(objPos);
			return new DocumentRange(offset, codeContent);
		}

		/// <summary>
		/// Translates a text position range to a text position range within the specified code content.
		/// </summary>
		/// <param name="range">The text positiion range.</param>
		/// <param name="codeContent">The object whose position to translate to if this position is in a different document.</param>
		/// <returns>
		/// A new position within the specified code content.
		/// </returns>
		public static DocumentRange ToRangeInDocument(this ITextPositionRange range, ITextCodeContent codeContent)
		{
			if (range == null || range.IsInvalid || !codeContent.Contains(range))
				return DocumentRange.Invalid;

			// Each end is converted separately, so the resulting range spans the characters
			// between the two line/column pairs.
			var startOffset = codeContent.PositionToOffset(new NationalInstruments.Core.TextPosition(range.StartLine, range.StartColumn));
			var endOffset = codeContent.PositionToOffset(new NationalInstruments.Core.TextPosition(range.EndLine, range.EndColumn));

			return new DocumentRange(startOffset, endOffset, codeContent);
		}
	}
}
