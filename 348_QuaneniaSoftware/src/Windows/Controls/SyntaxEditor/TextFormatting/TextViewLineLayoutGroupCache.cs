using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Text;
using TextRange = QuaneniaSoftware.Text.TextRange;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {
	/// <summary>
	/// Represents a cache for text view line layout groups.
	/// </summary>
	[SuppressMessage("Microsoft.NamingConventions", "CA1704")]
	internal class TextViewLineLayoutGroupCache {

		/// <summary>
		/// Kept sorted by start offset with no two group ranges overlapping; both binary searches
		/// and the overlap-removal loops below depend on that order.
		/// </summary>
		private List<TextViewLineLayoutGroup> list = new List<TextViewLineLayoutGroup>();

		/// <summary>
		/// Searches for the specified offset and returns the zero-based index of the item or the next item beyond the offset.
		/// </summary>
		/// <param name="value">The value to find.</param>
		/// <returns>The index of the value; otherwise, a negative value (the bitwise complement of the index of the next item beyond the offset, or the count of range providers in the collection if there is no item beyond the offset).</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private int BinarySearch(int value) {
			// Returns the index of the group containing value, or the complement of the index
			// where a group for value would be inserted. For example, with groups [0,10) and
			// [10,20), value 25 gives ~2.
			int lower = 0;
			int upper = list.Count - 1;

			while (lower <= upper) {
				int middle = (lower + upper) / 2;
				if (list[middle].TextRange.Contains(value))
					return middle;
				else if (list[middle].TextRange.EndOffset > value) { 
					upper = middle - 1;
				}
				else {
					lower = middle + 1;
				}
			}

			// If the group at upper still ends past value without containing it, value falls
			// before that group's start, so upper itself is the insertion point.
			if (upper >= 0) {
				if (list[upper].TextRange.EndOffset > value)
					return ~upper;
				return ~(upper + 1);
			}

			// Reached when the list is empty or value precedes every group; -1 equals ~0, so
			// callers complementing it get index 0.
			return -1;
		}

		/// <summary>
		/// Gets a <see cref="TextViewLineLayoutGroup"/> from the specified <see cref="TextRange"/>.
		/// </summary>
		/// <param name="view">An <see cref="ITextView"/>.</param>
		/// <param name="classificationTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IClassificationTag"/> instances that may be used to format the line layout.</param>
		/// <param name="intraTextSpacerTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IIntraTextSpacerTag"/> instances that may be used to format the line layout.</param>
		/// <param name="textRange">The <see cref="TextRange"/> to layout the text for.</param>
		/// <param name="viewportWidth">The viewport width.</param>
		/// <returns>A <see cref="TextViewLineLayoutGroup"/>.</returns>
		private TextViewLineLayoutGroup GetLayoutGroupCore(ITextView view, ITagAggregator<IClassificationTag> classificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, TextRange textRange, double viewportWidth) {
			int startOffset = textRange.StartOffset;

			// Search the cache to see if the layout group is already available
			TextViewLineLayoutGroup textViewLineLayoutGroup = null;
			var index = BinarySearch(startOffset);
			if (index < 0) index = ~index;
			// A miss leaves index at the insertion point, which can equal Count, so it is bounds
			// checked before use.
			if ((index >= 0) && (index < list.Count)) {
				if (list[index].TextRange.Contains(startOffset))
					textViewLineLayoutGroup = list[index];
			}

			// If not in the cache, create a new provider and insert it into the cache
			if (textViewLineLayoutGroup == null) {
				textViewLineLayoutGroup = TextViewLineLayoutGroupFactory.CreateLayoutGroup(view, classificationTagAggregator, intraTextSpacerTagAggregator, textRange, viewportWidth);

				bool alreadyInCache = false;

				// This is a funny case where word wrap would wrap the start of the range down to the preceding line,
				//   and thus the range for the group is invalid for cache lookups.  Give the group a chance to reconcile
				//   by reassinging the text range and removing overlapping cache items as necessary.
				if (textViewLineLayoutGroup.TextRange.StartOffset != startOffset) {
					// The group's real start lies before the requested one, so index is moved to
					// keep the list ordered by the group's real start.
					startOffset = textViewLineLayoutGroup.TextRange.StartOffset;
					// If the real start is at or past the end of the group at index, walk forward
					// over groups starting at or before it.
					if ((index < list.Count) && (startOffset >= list[index].TextRange.EndOffset)) {
						for (int i = index + 1; i < list.Count; i++) {
							if (startOffset < list[i].TextRange.StartOffset)
								break;
							index = i;
						}
					}
					else {
						// Otherwise walk back over groups ending after the real start; the new
						// group goes before them and the removal loop below drops them as
						// overlapping.
						for (int i = index - 1; i >= 0; i--) {
							if (startOffset >= list[i].TextRange.EndOffset)
								break;
							index = i;
						}
					}
				}

				if (!alreadyInCache) {
					// The insertion comes first so that removal can begin at the slot after the
					// new group.
					list.Insert(index, textViewLineLayoutGroup);
				}

				// Remove all overlapping items
				startOffset = textViewLineLayoutGroup.TextRange.EndOffset;
				index++;
				// Removes following groups that start before the new group's end. Index is not
				// advanced after RemoveAt because the next group shifts into that slot, and the
				// first group starting at or past the end stops the loop.
				while (index < list.Count) {
					if (list[index].TextRange.StartOffset >= startOffset)
						break;
					list.RemoveAt(index);
				}
			}

			return textViewLineLayoutGroup;
		}

		/// <summary>
		/// Gets the text ranges of layout groups for the specified start offset and height.  Each text range represents the entire logical line and should be used to validate cache lookups.
		/// </summary>
		/// <param name="view">An <see cref="ITextView"/>.</param>
		/// <param name="startOffset">The start offset to use.</param>
		/// <param name="viewHeightRemaining">The height remaining inside the view to layout.</param>
		/// <param name="estimatedLineHeight">The estimated height of a single line.</param>
		/// <returns>A list of <see cref="TextRange"/> objects.</returns>
		/// <remarks>
		/// The <paramref name="viewHeightRemaining"/> and <paramref name="estimatedLineHeight"/> parameters are only relevant when word wrap is disabled.  They enable on-demand
		/// layouts to occur when horizontal scrolling is allowed as well.
		/// </remarks>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private IList<TextRange> GetLayoutGroupTextRanges(ITextView view, int startOffset, double viewHeightRemaining, double estimatedLineHeight) {
			List<TextRange> result = new List<TextRange>();

			// Generate the text ranges to layout
			var lineCount = 1;
			// Without word wrap, estimates how many logical lines fit, e.g. 300 remaining / 14 per
			// line gives 21. The height is clamped to zero, the line height to at least 1, and the
			// result to at least one line. With word wrap, one line is gathered per call.
			if (!view.SyntaxEditor.IsWordWrapEnabled)
				lineCount = Math.Max(1, (int)(Math.Max(0d, viewHeightRemaining) / Math.Max(1, estimatedLineHeight)));
			TextViewLineLayoutGroup nextItem = null;
			// Finds the cached group containing or following startOffset, so gathering stops once
			// it reaches layouts that are already cached.
			if (lineCount > 1) {
				// Look for item after the range we're about to layout
				var nextIndex = BinarySearch(startOffset);
				if (nextIndex < 0) nextIndex = ~nextIndex;
				if (nextIndex < list.Count)
					nextItem = list[nextIndex];
			}
			var collapsedRegionManager = view.CollapsedRegionManager;
			TextPosition position = view.OffsetToPosition(startOffset);
			int lineIndex = position.Line;
			ITextSnapshotLineCollection lines = view.CurrentSnapshot.Lines;
			while ((lineCount-- > 0) && (lineIndex < lines.Count)) {
				TextRange lineRange = lines.GetLineTextRange(lineIndex++);

				// Handle collapsed regions
				if (collapsedRegionManager != null) {
					// Extend the text range backwards to the nearest actual line break that may be within a collapsed region
					var snapshot = view.CurrentSnapshot;
					TextSnapshotRange collapsedRange;
					// While the character before the range lies in a collapsed region, extend back
					// to the start of the line where that region begins. This repeats because that
					// line may itself follow another collapsed region. IsDeleted marks "no
					// collapsed range".
					while (lineRange.StartOffset > 0) {
						collapsedRange = collapsedRegionManager.GetCollapsedRange(new TextSnapshotOffset(snapshot, lineRange.StartOffset - 1));
						if (collapsedRange.IsDeleted)
							break;
						lineRange = new TextRange(lines.GetLineTextRange(lines.IndexOf(collapsedRange.StartOffset)).StartOffset, lineRange.EndOffset);
					}

					// Extend the text range forwards to the nearest actual line break that may be within a collapsed region
					while (lineRange.EndOffset < snapshot.Length) {
						collapsedRange = collapsedRegionManager.GetCollapsedRange(new TextSnapshotOffset(snapshot, lineRange.EndOffset));
						if (collapsedRange.IsDeleted)
							break;
						// lineIndex moves past the region's last line, so the outer loop never
						// emits lines hidden inside the region as separate ranges.
						lineIndex = lines.IndexOf(collapsedRange.EndOffset);
						lineRange = new TextRange(lineRange.StartOffset, lines.GetLineTextRange(lineIndex).EndOffset);
						lineIndex++;
					}
				}

				result.Add(lineRange);

				// If we've intersected with a pre-existing layout group, create the stop there
				if ((nextItem != null) && (lineRange.EndOffset + 1 >= nextItem.TextRange.StartOffset))
					break;
			}

			return result;
		}

		/// <summary>
		/// Removes all items from the cache that overlap the specified text range.
		/// </summary>
		/// <param name="textRange">The <see cref="TextRange"/> that was modified.</param>
		/// <param name="cacheIndex">The index beyond which to search and remove items.</param>
		private void InvalidateTextRangeCore(TextRange textRange, int cacheIndex) {
			// Removes from cacheIndex while groups overlap the range; because the list is sorted,
			// the first group that doesn't overlap ends the loop.
			while (cacheIndex < list.Count) {
				// We assume at least one item in the cache overlaps the text range, but then quit looping as soon as we can be certain that no more items will overlap the range.

				if (!list[cacheIndex].TextRange.OverlapsWith(textRange))
					break;

				list.RemoveAt(cacheIndex);
			}
		}

		/// <summary>
		/// Clears the cache.
		/// </summary>
		public void Clear() {
			list.Clear();
		}

		/// <summary>
		/// Gets the number of items in the cache.
		/// </summary>
		public int Count {
			get { return list.Count; }
		}

		/// <summary>
		/// Gets a <see cref="TextViewLineLayoutGroup"/> from the cache.
		/// </summary>
		/// <param name="view">An <see cref="ITextView"/>.</param>
		/// <param name="classificationTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IClassificationTag"/> instances that may be used to format the line layout.</param>
		/// <param name="intraTextSpacerTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IIntraTextSpacerTag"/> instances that may be used to format the line layout.</param>
		/// <param name="offset">The text offset to get the <see cref="TextViewLineLayoutGroup"/> for.</param>
		/// <returns>A <see cref="TextViewLineLayoutGroup"/>.</returns>
		/// <remarks>
		/// The returned <see cref="TextViewLineLayoutGroup"/> might not be in the cache.
		/// </remarks>
		public TextViewLineLayoutGroup GetLayoutGroup(ITextView view, ITagAggregator<IClassificationTag> classificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, int offset) {
			// Zero height and line height yield exactly one range. If the offset's line is beyond
			// the last line, no range comes back and null is returned.
			var list = this.GetLayoutGroupTextRanges(view, offset, 0, 0);
			if (list.Count == 1)
				return this.GetLayoutGroupCore(view, classificationTagAggregator, intraTextSpacerTagAggregator, list[0], view.TransformToTextArea(view.TextAreaViewportBounds).Width);
			return null;
		}

		/// <summary>
		/// Gets a list of <see cref="TextViewLineLayoutGroup"/> instances from the cache.
		/// Any groups not found in the cache are created and added to the cache.
		/// </summary>
		/// <param name="view">An <see cref="ITextView"/>.</param>
		/// <param name="classificationTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IClassificationTag"/> instances that may be used to format the line layout.</param>
		/// <param name="intraTextSpacerTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IIntraTextSpacerTag"/> instances that may be used to format the line layout.</param>
		/// <param name="startOffset">The start offset to use.</param>
		/// <param name="viewportWidth">The layout viewport width.</param>
		/// <param name="viewHeightRemaining">The height remaining inside the view in which to layout.</param>
		/// <param name="estimatedLineHeight">The estimated height of a single line.</param>
		/// <param name="allowCache">Whether to allow caching of the layout groups.</param>
		/// <returns>A list of <see cref="TextViewLineLayoutGroup"/>.</returns>
		/// <remarks>
		/// The <paramref name="viewHeightRemaining"/> and <paramref name="estimatedLineHeight"/> parameters are only relevant when word wrap is disabled.  They enable on-demand
		/// layouts to occur when horizontal scrolling is allowed as well.
		/// </remarks>
		public IList<TextViewLineLayoutGroup> GetLayoutGroups(ITextView view, ITagAggregator<IClassificationTag> classificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, int startOffset, double viewportWidth, double viewHeightRemaining, double estimatedLineHeight, bool allowCache) {
			// Iterate on the text ranges to layout
			List<TextViewLineLayoutGroup> result = new List<TextViewLineLayoutGroup>();
			var textRangeList = GetLayoutGroupTextRanges(view, startOffset, viewHeightRemaining, estimatedLineHeight);
			if (textRangeList.Count > 0) {
				foreach (TextRange textRange in textRangeList) {
					// With caching off, groups are built fresh and the cache is neither read nor
					// changed.
					if (allowCache)
						result.Add(GetLayoutGroupCore(view, classificationTagAggregator, intraTextSpacerTagAggregator, textRange, viewportWidth));
					else
						result.Add(TextViewLineLayoutGroupFactory.CreateLayoutGroup(view, classificationTagAggregator, intraTextSpacerTagAggregator, textRange, viewportWidth));
				}
			}

			return result;
		}

		/// <summary>
		/// Invalidates the specified <see cref="TextRange"/> and all lines in the <see cref="TextRange"/>.
		/// </summary>
		/// <param name="textRange">The <see cref="TextRange"/> to invalidate.</param>
		/// <param name="delta">The length delta that was applied to ranges after the specified range.</param>
		public void InvalidateTextRange(TextRange textRange, int delta) {
			var index = BinarySearch(textRange.FirstOffset);
			if (index < 0) index = ~index;

			if (index >= 0)
				InvalidateTextRangeCore(textRange, index);

			if (delta != 0) {
				// Index now points at the first group past the change, and every later group
				// shifts by delta to match the new snapshot. For example, inserting 5 characters
				// at 100 moves [120,130) to [125,135).
				for (; index < list.Count; index++) {
					list[index].ApplyTextRangeDelta(delta);
				}
			}
		}

		/// <summary>
		/// Removes any items if the cache is too large.
		/// </summary>
		public void Prune() {
			// Past the threshold the whole cache is dropped rather than trimmed; the next layout
			// pass rebuilds the visible groups.
			if (list.Count > TextViewLineLayoutManager.CacheEntryThreshold) {
				// Clear the cache entirely
				this.Clear();
			}
		}
	}
}
