using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Adornments.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {
	/// <summary>
	/// Contains the logic to format text runs for a line.
	/// </summary>
	internal class TextLineFormattingSource : TextSource {
		/// <summary>
		/// Longest text run handed to WPF. Longer stretches are split into chunks, so 1200 plain
		/// characters become runs of 500, 500 and 200.
		/// </summary>
		private const int MaxTextRunLength = 500;

		private List<TextControlChar> controlChars;
		private TextEndOfLine lineTerminatorRun;
		private LinkedListNode<ITextRunSpan> predictedNode;
		private int sourceStartOffset;
		/// <summary>
		/// Spans are in source character index order and must cover the indexes with no gaps; the
		/// forward and backward walk in GetTextRun relies on this.
		/// </summary>
		private LinkedList<ITextRunSpan> textRunSpans;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextLineFormattingSource"/> class.
		/// </summary>
		public TextLineFormattingSource(ITextView view, int startOffset, int length, SequencedRunCollection sequencedRuns, RenderingCacheData renderingCacheData) {
			if (view == null)
				throw new ArgumentNullException("view");

			// Assign initial fields
			this.sourceStartOffset = startOffset;
			
			// Create the text run spans
			CreateTextRunSpans(view, length, sequencedRuns, renderingCacheData);
			
			// Convert the very last space into a nbsp if there is one
			if (textRunSpans.Last != null)
				textRunSpans.Last.Value.ConvertLastSpace();

			// Initialize the current node
			this.predictedNode = this.textRunSpans.First;
		}

		/// <summary>
		/// Gets the special characters that are in the text line.
		/// </summary>
		internal IList<TextControlChar> ControlChars {
			get {
				return this.controlChars;
			}
		}

		/// <summary>
		/// Creates the elements to be formatted.
		/// </summary>
		/// <param name="view">A <see cref="ITextView"/> to be used for formatting.</param>
		/// <param name="length">The length of the line to be formatted</param>
		/// <param name="renderingCacheData">A <see cref="RenderingCacheData"/> instance containing pre-calculated formatting information.</param>
		private void CreateTextRunSpans(ITextView view, int length, SequencedRunCollection sequencedRuns, RenderingCacheData renderingCacheData) {
			ITextSnapshot snapshot = view.CurrentSnapshot;
			this.textRunSpans = new LinkedList<ITextRunSpan>();
			// index is a snapshot offset. delta maps it to a text source character index, which is
			// index + delta - sourceStartOffset.
			int index = this.sourceStartOffset;
			int endOffset = this.sourceStartOffset + length;
			int delta = 0;

			// Runs are expected in start-offset order. A zero-length run at the line end is still
			// processed so a spacer there is emitted.
			for (int runIndex = 0; runIndex < sequencedRuns.Count; runIndex++) {
				ISequencedRun run = sequencedRuns[runIndex];
				TextRange textRange = run.TextRange;

				// If we're at the end of the text we need to render
				if ((!textRange.IsZeroLength) && (textRange.StartOffset >= endOffset))
					break;

				// Create an unformatted output run for what is preceeding this run (may be an empty string)
				int unformattedLength = textRange.StartOffset - index;

				// Text between the previous run and this one gets the default properties.
				if (unformattedLength > 0) {
					int runLength = Math.Min(unformattedLength, MaxTextRunLength);
					while (runLength > 0) {
						ITextRunSpan node = new BasicTextRunSpan(snapshot.GetSubstring(new TextRange(index, index + runLength)), index + delta - this.sourceStartOffset, renderingCacheData.DefaultTextRunProperties);
						this.textRunSpans.AddLast(node);
						index += runLength;
						unformattedLength -= runLength;
						runLength = Math.Min(unformattedLength, MaxTextRunLength);
					}
				}

				// Create output runs for text from this run
				TagSnapshotRange<IIntraTextSpacerTag> spacerRange = run.IntraTextSpacerTagRange;
				// A collapsed region or spacer becomes one reserved-space run. A collapsed region
				// with no spacer reserves a size of 0 by 0.
				if (run.IsCollapsed || (spacerRange != null)) {
					int charLength = textRange.Length;
					if (controlChars == null)
						controlChars = new List<TextControlChar>();
					controlChars.Add(new TextControlChar() { 
						CharacterCount = charLength,
						IntraTextSpacerTagRange = spacerRange, 
						TextSourceCharacterIndex = index + delta - this.sourceStartOffset 
					});

					ITextRunSpan node = new SpecialTextRunSpan((spacerRange != null) ? new TextReservedSpace(spacerRange.Tag.Size, spacerRange.Tag.Baseline, renderingCacheData.DefaultTextRunProperties) : new TextReservedSpace(new Size(0, 0), 0, renderingCacheData.DefaultTextRunProperties), index + delta - this.sourceStartOffset);
					this.textRunSpans.AddLast(node);

					// The region takes one source index however many snapshot characters it
					// covers. For example, 8 collapsed characters at line offset 10 take index 10,
					// and snapshot offset 18 then maps to 18 - 7 = 11. A zero-length spacer adds
					// one index, so delta grows by 1.
					delta -= (charLength - 1);
					index += charLength;
				}
				else if (textRange.Length > 0) {
					// Measuring from index instead of the run start keeps text that was already
					// emitted from being repeated. The run is also clipped at the line end, and a
					// result of zero or less emits nothing.
					int formatLength = (Math.Min(textRange.EndOffset, endOffset) - index);
					int runLength = Math.Min(formatLength, MaxTextRunLength);
					while (runLength > 0) {
						ITextRunSpan node = new BasicTextRunSpan(snapshot.GetSubstring(new TextRange(index, index + runLength)), index + delta - this.sourceStartOffset, renderingCacheData.GetTextRunProperties(run));
						this.textRunSpans.AddLast(node);
						index += runLength;
						formatLength -= runLength;
						runLength = Math.Min(formatLength, MaxTextRunLength);
					}
				}
			}

			// If we need more unformatted text
			if (index < endOffset) {
				// Create an unformatted output run (may be an empty string)
				int unformattedLength = endOffset - index;
				// Any text after the last run that reaches into the line gets the default
				// properties.
				int runLength = Math.Min(unformattedLength, MaxTextRunLength);
				while (runLength > 0) {
					ITextRunSpan node = new BasicTextRunSpan(snapshot.GetSubstring(new TextRange(index, index + runLength)), index + delta - this.sourceStartOffset, renderingCacheData.DefaultTextRunProperties);
					this.textRunSpans.AddLast(node);
					index += runLength;
					unformattedLength -= runLength;
					runLength = Math.Min(unformattedLength, MaxTextRunLength);
				}
			}

			// Returned for any index past the last span, and also for an empty line.
			this.lineTerminatorRun = new TextEndOfLine(1, renderingCacheData.DefaultTextRunProperties);
		}

		/// <summary>
		/// Gets the total character count delta to apply for each character that's after the special character information.
		/// </summary>
		internal int TotalCharacterDelta {
			get {
				int result = 0;
				if (this.controlChars != null) {
					foreach (TextControlChar controlChar in this.controlChars)
						result += controlChar.CharacterDelta;
				}
				return result;
			}
		}

		#region TextSource

		/// <summary>
		/// Gets text before the text source character index.
		/// </summary>
		/// <param name="textSourceCharacterIndexLimit">The text source character index limit.</param>
		/// <returns>
		/// The text span of the culture specific character buffer range that contains the text information preceding the text source character index.
		/// </returns>
		public sealed override TextSpan<CultureSpecificCharacterBufferRange> GetPrecedingText(int textSourceCharacterIndexLimit) {
			// The formatter is never given context before an index.
			return new TextSpan<CultureSpecificCharacterBufferRange>(0, new CultureSpecificCharacterBufferRange(System.Globalization.CultureInfo.CurrentUICulture, new CharacterBufferRange(System.String.Empty, 0, 0)));
		}

		/// <summary>
		/// Gets the effect character index at the specified text source character index.
		/// </summary>
		/// <param name="offset">The text source character index.</param>
		/// <returns>
		/// The applicable text effect character index.
		/// </returns>
		public sealed override int GetTextEffectCharacterIndexFromTextSourceCharacterIndex(int offset) {
			return 0;
		}

		/// <summary>
		/// Gets the text run at the specified text source character index.
		/// </summary>
		/// <param name="characterIndex">Index of the character.</param>
		/// <returns>
		/// A physical run at the specified index.
		/// </returns>
		public sealed override TextRun GetTextRun(int characterIndex) {
			// Predict the next node to not loop as much
			LinkedListNode<ITextRunSpan> node = this.predictedNode;
			// The search starts at the node after the previous hit, because the formatter usually
			// asks for indexes in order. The walk then moves forward or backward from there. An
			// index before the first span walks off the list and gets the end-of-line run.
			while (node != null) {
				if (characterIndex >= (node.Value.CharacterIndex + node.Value.Length)) {
					node = node.Next;
				}
				else {
					if (characterIndex >= node.Value.CharacterIndex) {
						TextRun result = node.Value.GetTextRun(characterIndex);
						// On the last node the prediction stays put, so a later request does not
						// start from null.
						if (node.Next != null)
							this.predictedNode = node.Next;
						return result;
					}
					else
						node = node.Previous;
				}
			}

			return this.lineTerminatorRun;
		}

		#endregion

		#region BasicTextRunSpan Class

		/// <summary>
		/// Represents a basic plain-text run span.
		/// </summary>
		private class BasicTextRunSpan : ITextRunSpan {
			private int length;
			private TextFormattingRunProperties properties;
			private int startCharIndex;
			private string text;

			/// <summary>
			/// Initializes a new instance of the <see cref="BasicTextRunSpan"/> class.
			/// </summary>
			public BasicTextRunSpan(string text, int startCharIndex, TextFormattingRunProperties properties) {
				// A form feed is swapped for a space with the length unchanged, so character
				// indexes still line up.
				if (text.IndexOf('\f') != -1)
					text = text.Replace('\f', ' ');
				this.text = text;
				this.startCharIndex = startCharIndex;
				this.properties = properties;
				this.length = text.Length;
			}

			#region ITextRunSpan Implementation

			int ITextRunSpan.CharacterIndex {
				get {
					return this.startCharIndex;
				}
				set {
					this.startCharIndex = value;
				}
			}

			void ITextRunSpan.ConvertLastSpace() {
				// Make sure the property has an underline, otherwise don't do anything
				if ((this.length > 0) && (this.text[this.length - 1] == ' ') && (this.properties.TextDecorations != null) && (this.properties.TextDecorations.Count > 0)) {
					this.text = this.text.Substring(0, this.length - 1) + '\u00A0';
				}
			}

			TextRun ITextRunSpan.GetTextRun(int offset) {
				string sourceText = this.text;
				// Returns the text from offset to the end of the span. An offset at or before the
				// start returns the whole span.
				if (offset > this.startCharIndex)
					sourceText = sourceText.Substring(offset - this.startCharIndex);

				return new TextCharacters(sourceText, this.properties);
			}

			bool ITextRunSpan.IsSpecial {
				get {
					return false;
				}
			}

			int ITextRunSpan.Length {
				get {
					return this.length;
				}
			}

			#endregion

		}

		#endregion

		#region SpecialTextRunSpan Class

		/// <summary>
		/// Represents a special text run span.
		/// </summary>
		private class SpecialTextRunSpan : ITextRunSpan {
			private int startCharIndex;
			private TextRun textRun;

			/// <summary>
			/// Initializes a new instance of the <see cref="SpecialTextRunSpan"/> class.
			/// </summary>
			public SpecialTextRunSpan(TextRun textRun, int startCharIndex) {
				this.textRun = textRun;
				this.startCharIndex = startCharIndex;
			}

			#region ITextRunSpan Implementation

			int ITextRunSpan.CharacterIndex {
				get {
					return this.startCharIndex;
				}
				set {
					this.startCharIndex = value;
				}
			}

			void ITextRunSpan.ConvertLastSpace() {
				// Do nothing
			}

			TextRun ITextRunSpan.GetTextRun(int offset) {
				return this.textRun;
			}

			bool ITextRunSpan.IsSpecial {
				get {
					return true;
				}
			}

			int ITextRunSpan.Length {
				get {
					// Always 1, to match the single source index that the delta adjustment in
					// CreateTextRunSpans assigns to a special span.
					return 1;
				}
			}

			#endregion

		}

		#endregion

		#region ITextRunSpan Interface

		/// <summary>
		/// Provides the base functionality for a span of runs.
		/// </summary>
		private interface ITextRunSpan {

			/// <summary>
			/// Gets or sets the beginning character index in the source line.
			/// </summary>
			int CharacterIndex { get; set; }

			/// <summary>
			/// Converts the last space into a no break space run.
			/// </summary>
			void ConvertLastSpace();

			/// <summary>
			/// Gets the text run at the specified offset.
			/// </summary>
			TextRun GetTextRun(int offset);

			/// <summary>
			/// Gets whether the <see cref="ITextRunSpan"/> is special.
			/// </summary>
			bool IsSpecial { get; }

			/// <summary>
			/// Gets the length of the span.
			/// </summary>
			int Length { get; }

		}

		#endregion

	}
}
