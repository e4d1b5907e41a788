using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {
	/// <summary>
	/// Represents a group of line layouts for a logical line of text.
	/// </summary>
	internal class TextViewLineLayoutGroup : DisposableObject, ITextRangeProvider {
		private TextRange textRange;
		private TextViewLineLayoutCollection items = new TextViewLineLayoutCollection();

		/// <summary>
		/// Initializes a new instance of the <see cref="TextViewLineLayoutGroup"/> class.
		/// </summary>
		internal TextViewLineLayoutGroup(double fontSize, double minHeight, TextRange textRange, IList<TextLine> textLines, SequencedRunCollection backgroundSequencedStyleRuns, IList<TextControlChar> layoutGroupControlChars) {

			// Assign the text range (keep the final line break out of the range for simplification with text controls)
			this.textRange = new TextRange(textRange.StartOffset, textRange.EndOffset + 1);

			// offset advances by document text length and sourceOffset by text source length; the
			// two can differ when control characters are present.
			int offset = textRange.StartOffset;
			int sourceOffset = 0;
			for (int i = 0; i < textLines.Count; i++) {
				// Only the last line of the group is flagged as last.
				var layout = new TextViewLineLayout(i, offset, sourceOffset, (i == (textLines.Count - 1)), minHeight, textLines[i], backgroundSequencedStyleRuns, layoutGroupControlChars);
				items.Add(layout);
			  offset += layout.TextRange.Length;
				sourceOffset += layout.TextSourceCharacterRange.Length;
			}

			// If no lines, add a single layout for the paragraph break
			if (textLines.Count == 0) {
				// An empty line produces no TextLine, yet still needs one layout (with a null
				// line) so that its line break has a row.
				var layout = new TextViewLineLayout(0, offset, sourceOffset, true, minHeight, null, backgroundSequencedStyleRuns, layoutGroupControlChars);
				items.Add(layout);
			}

			this.ApplyTransforms(fontSize);
		}

		/// <summary>
		/// Applies the line transforms.
		/// </summary>
		/// <param name="fontSize">The font size.</param>
		private void ApplyTransforms(double fontSize) {
			var transform = new TextViewLineTransform((fontSize > 12) ? 0 : 1, 0.5);
			foreach (var item in items) {
				// Every line in the group shares the same transform instance.
				item.Transform = transform;
			}
		}

		/// <summary>
		/// Searches for the specified offset and returns the zero-based index of the item or the next item beyond the offset.
		/// </summary>
		/// <param name="list">The list to search.</param>
		/// <param name="value">The value to find.</param>
		/// <returns>The index of the value; otherwise, a negative value (the bitwise complement of the index of the next item beyond the offset, or the count of range providers in the collection if there is no item beyond the offset).</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static int BinarySearchTextRangeProviderCollection(IIndexedTextRangeProviderCollection list, int value) {
			// Same result contract as the cache's BinarySearch: a hit index, or the complement of
			// the insertion index.
			int lower = 0;
			int upper = list.GetCount() - 1;

			while (lower <= upper) {
				int middle = (lower + upper) / 2;
				if (list.GetItem(middle).TextRange.Contains(value))
					return middle;
				else if (list.GetItem(middle).TextRange.EndOffset > value) {
					upper = middle - 1;
				}
				else {
					lower = middle + 1;
				}
			}

			if (upper >= 0) {
				if (list.GetItem(upper).TextRange.EndOffset > value)
					return ~upper;
				return ~(upper + 1);
			}

			return -1;
		}

		/// <summary>
		/// Applies an offset delta to the text range.
		/// </summary>
		/// <param name="delta">The length of the added/removed range (which could be negative).</param>
		public void ApplyTextRangeDelta(int delta) {
			// The group and each of its lines shift by the same delta so GetLayout keeps matching
			// offsets; for example, -3 moves [50,60) to [47,57).
			this.textRange = new TextRange(this.textRange.StartOffset + delta, this.textRange.EndOffset + delta);

			foreach (var item in items) {
				item.ApplyTextRangeDelta(delta);
			}
		}

		/// <summary>
		/// Performs tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		/// <param name="disposing">Whether the object is being disposed.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Release managed resources
				foreach (var item in items) {
					// Each layout is disposed before the list is cleared, because the group owns
					// its layouts.
					item.Dispose();
				}
				items.Clear();
			}

			// Call base implementation
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets the <see cref="TextViewLineLayout"/> for the specified text offset.  If the offset is not contained in this provider, the last layout is returned.
		/// </summary>
		/// <param name="offset">The offset to obtain a layout for.</param>
		/// <returns>A <see cref="TextViewLineLayout"/>.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public TextViewLineLayout GetLayout(int offset) {
			int firstIndex = 0;

			// Avoid the binary search if this collection isn't big enough to support it
			if (items.Count > 15) {
				// Above 15 lines, the binary search picks the start index; smaller groups are
				// scanned linearly from 0.
				firstIndex = BinarySearchTextRangeProviderCollection(items, offset);
				if (firstIndex < 0)
					firstIndex = ~firstIndex;
			}

			for (int i = firstIndex; i < items.Count; i++) {
				var item = items[i];
				// A zero-length layout also matches when it starts exactly at offset, since its
				// range holds no characters.
				if ((!item.TextRange.Contains(offset)) &&
					 !((item.TextRange.IsZeroLength) && (item.TextRange.StartOffset == offset))) {
					continue;
				}

				return item;
			}

			// Last ditch, return the last item if we didn't find it above
			if (items != null)
				return items[items.Count - 1];

			// But, if the collection is null, throw an exception
			throw new System.ArgumentOutOfRangeException("offset");
		}

		/// <summary>
		/// Gets the items in this <see cref="TextViewLineLayoutGroup"/>.
		/// </summary>
		public IList<TextViewLineLayout> Items {
			get { return items; }
		}

		/// <summary>
		/// Gets or sets a range of text that the current <see cref="ITextRangeProvider"/> object represents.
		/// </summary>
		public TextRange TextRange {
			get {
				return textRange;
			}
			set {
				textRange = value;
			}
		}

		/// <inheritdoc />
		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "TextViewLineLayoutGroup[{0}]", this.textRange);
		}
	}
}
