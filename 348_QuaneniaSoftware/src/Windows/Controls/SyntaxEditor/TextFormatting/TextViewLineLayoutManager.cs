using System;
using System.Collections.Generic;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {
	/// <summary>
	/// Represents an object that manages rendering a text view as multiple layout groups of lines.
	/// </summary>
	internal class TextViewLineLayoutManager {

		/// <summary>
		/// Group count above which Prune clears the layout group cache.
		/// </summary>
		internal const int CacheEntryThreshold = 200;
		/// <summary>
		/// Once more than this many ranges are queued (36 or more), the queue is replaced by one
		/// invalidate-all entry.
		/// </summary>
		private const int InvalidRangeThreshold = 35;
		/// <summary>
		/// One queued invalidation: the changed range in current-snapshot offsets and the length
		/// change applied to groups after it.
		/// </summary>
		private struct InvalidatedRange {
			internal int Delta;
			internal TextRange TextRange;
		}

		internal const double MaxParagraphWidth = 3.578e+06;

		/// <summary>
		/// The cached groups describe currentSnapshot. Edits leading to pendingSnapshot wait in
		/// invalidatedRanges until ApplyPendingSnapshot runs.
		/// </summary>
		private ITextSnapshot currentSnapshot;
		private ITextSnapshot pendingSnapshot;

		private List<InvalidatedRange> invalidatedRanges = new List<InvalidatedRange>();
		private TextViewLineLayoutGroupCache layoutGroupCache = new TextViewLineLayoutGroupCache();

		/// <summary>
		/// Initializes a new instance of the <see cref="TextViewLineLayoutManager"/> class.
		/// </summary>
		/// <param name="initialSnapshot">The initial text snapshot.</param>
		internal TextViewLineLayoutManager(ITextSnapshot initialSnapshot) {
			// Capture the snapshot and make sure the schema is updated
			this.SetPendingSnapshot(initialSnapshot, null);
			// currentSnapshot is still null here, so an invalidate-all is queued and then applied,
			// making the initial snapshot current.
			this.ApplyPendingSnapshot();
		}

		/// <summary>
		/// Invalidates all lines from the native layout collection.
		/// </summary>
		private void ApplyInvalidatedRanges() {
			// An empty cache has nothing to invalidate, but the queue is still cleared below so
			// stale entries are never applied later.
			if (layoutGroupCache.Count > 0) {
				// Handle invalidate all
				if (this.HasPendingInvalidateAll) {
					layoutGroupCache.Clear();
				}

				// Otherwise only need to handle specific invalidations
				else {
					// Applied in the order queued; each call shifts the groups after its range by
					// its delta before the next range is looked up.
					foreach (var range in invalidatedRanges) {
						layoutGroupCache.InvalidateTextRange(range.TextRange, range.Delta);
					}
				}
			}

			if (invalidatedRanges.Count > 0)
				invalidatedRanges.Clear();
		}

		/// <summary>
		/// Gets whether there are pending invalidations that specify an entire buffer invalidation.  Any such invalidations are the only thing in the <see cref="invalidatedRanges"/> collection.
		/// </summary>
		private bool HasPendingInvalidateAll {
			get {
				if (invalidatedRanges.Count > 0) {
					// InvalidateAllCore keeps the invalidate-all marker as the only entry, so
					// checking index 0 is enough.
					var invalidatedRange = invalidatedRanges[0];	// Indicates an invalidate all case
					return invalidatedRange.TextRange.IsDeleted;
				}
				return false;
			}
		}

		/// <summary>
		/// Invalidates the entire buffer.  Returns whether the specified range was applied (returns <c>false</c> if all items were already going to be. removed from the cache). 
		/// </summary>
		public bool InvalidateAllCore() {
			if (this.HasPendingInvalidateAll)
				return false;

			// Remove all other invalidates and clear the list as it's pointless to keep track
			//   of specific ranges because an invalidate all has occurred
			invalidatedRanges.Clear();
			// TextRange.Deleted is the marker HasPendingInvalidateAll tests for.
			invalidatedRanges.Add(new InvalidatedRange() { TextRange = TextRange.Deleted });
			return true;
		}

		/// <summary>
		/// Invalidates all lines that overlap the specified <see cref="TextRange"/>.  Returns whether the specified range was applied (returns <c>false</c> if all items were already going to be.
		/// removed from the cache).
		/// </summary>
		/// <param name="textRange">The <see cref="TextRange"/> representing the text range that changed.</param>
		/// <param name="delta">The net change in size.</param>
		private bool InvalidateTextRangeCore(TextRange textRange, int delta) {
			// Do nothing if all ranges are already going to be invalidated
			if (HasPendingInvalidateAll)
				return false;

			// Call InvalidateAll() if the number of deltas gets too large
			if (invalidatedRanges.Count > TextViewLineLayoutManager.InvalidRangeThreshold)
				return InvalidateAllCore();

			// The end is extended by one so that a zero-length edit still covers a character and
			// overlaps the group containing it.
			invalidatedRanges.Add(new InvalidatedRange {
				TextRange = new TextRange(textRange.StartOffset, textRange.EndOffset + 1),
				Delta = delta,
			});
			return true;
		}

		/// <summary>
		/// Applies the pending snapshot.
		/// </summary>
		public void ApplyPendingSnapshot() {
			// Cached groups are adjusted by the queued edits before the pending snapshot becomes
			// current, so their offsets match it.
			this.ApplyInvalidatedRanges();
			this.currentSnapshot = pendingSnapshot;
		}

		/// <summary>
		/// Gets the current text snapshot.
		/// </summary>
		public ITextSnapshot CurrentSnapshot {
			get { return currentSnapshot; }
		}

		/// <summary>
		/// Gets the layout of the specified position.
		/// </summary>
		/// <param name="view">An <see cref="ITextView"/>.</param>
		/// <param name="classificationTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IClassificationTag"/> instances that may be used to format the line layout.</param>
		/// <param name="intraTextSpacerTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IIntraTextSpacerTag"/> instances that may be used to format the line layout.</param>
		/// <param name="offset">The text offset of the layout to get.</param>
		/// <returns>A <see cref="TextViewLineLayout"/>.</returns>
		public TextViewLineLayout GetLayout(ITextView view, ITagAggregator<IClassificationTag> classificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, int offset) {
			if (this.currentSnapshot == null)
				return null;

			var layoutGroup = layoutGroupCache.GetLayoutGroup(view, classificationTagAggregator, intraTextSpacerTagAggregator, offset);
			if (layoutGroup != null)
				return layoutGroup.GetLayout(offset);

			return null;
		}

		/// <summary>
		/// Gets whether a snapshot is pending.
		/// </summary>
		public bool HasPendingSnapshot {
			// A pending snapshot counts only when one is set and differs from the current one.
			get { return ((pendingSnapshot != null) && (currentSnapshot != pendingSnapshot)); }
		}

		/// <summary>
		/// Invalidates all lines.
		/// </summary>
		public void InvalidateAll() {
			// LayoutRequested is raised even when an invalidate-all was already queued.
			this.InvalidateAllCore();
			this.LayoutRequested?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Invalidates all lines that overlap the specified <see cref="TextSnapshotRange"/>.
		/// </summary>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> that was modified.</param>
		public void InvalidateTextRange(TextSnapshotRange snapshotRange) {
			// A range from another document can't be translated, so all layouts are dropped.
			if (snapshotRange.Snapshot.Document != this.CurrentSnapshot.Document)
				this.InvalidateAll();
			else {
				// Translated into current-snapshot offsets, the terms cached groups use; the delta
				// is 0 because the text length is unchanged.
				var textRange = snapshotRange.TranslateTo(this.CurrentSnapshot, TextRangeTrackingModes.Default).TextRange;
				InvalidateTextRangeCore(textRange, 0);
				this.LayoutRequested?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets the pending snapshot.
		/// </summary>
		public ITextSnapshot PendingSnapshot {
			get { return pendingSnapshot; }
		}

		/// <summary>
		/// Gets the layout for the specified <see cref="TextRange"/>.
		/// </summary>
		/// <param name="view">An <see cref="ITextView"/>.</param>
		/// <param name="classificationTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IClassificationTag"/> instances that may be used to format the line layout.</param>
		/// <param name="intraTextSpacerTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IIntraTextSpacerTag"/> instances that may be used to format the line layout.</param>
		/// <param name="viewportSize">The <see cref="Size"/> of the viewport in which the lines are to be laid out.</param>
		/// <param name="firstVisiblePosition">The <see cref="TextPosition"/> of the first line to obtain the layout for.</param>
		/// <param name="includePartiallyVisibleLines">Whether lines that partially lie outside the region bounds should be included.</param>
		/// <param name="allowCache">Whether to allow caching of the layout groups.  This should be disabled if the new text is to be inserted into (e.g. the document is being printed).</param>
		/// <returns>A <see cref="TextViewLineLayout"/> collection.</returns>
		public TextViewLineLayoutCollection PerformLayout(ITextView view, ITagAggregator<IClassificationTag> classificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, Size viewportSize, TextPosition firstVisiblePosition, bool includePartiallyVisibleLines, bool allowCache) {
			// Make sure the cached layout matches the latest snapshot
			if ((currentSnapshot == null) || (view == null) || (view.SyntaxEditor == null) || (view.SyntaxEditor.RenderingCache == null) || (view.SyntaxEditor.Document == null))
				return null;

			// Pruning happens before layout so that a cleared cache is refilled during this pass.
			if (allowCache)
				layoutGroupCache.Prune();

			// Apply pending snapshot if it's different AND if pending operations need to be performed in an invalidated range
			this.ApplyPendingSnapshot();

			// Find number of full visible lines
			double viewHeight = viewportSize.Height;

			// Get the font size
			var fontSize = view.SyntaxEditor.RenderingCache[view].DefaultTextRunProperties.CharacterSize.Height;

			// Determine the dynamic line height to use for estimations
			double estimatedLineHeight = fontSize + 2;

			// Get the length of the document
			int length = currentSnapshot.Length;

			// Fill the visible region with layouts
			double height = 0;
			TextViewLineLayoutCollection result = new TextViewLineLayoutCollection();
			int viewLineNumber = 0;
			// Lines of the first group that end at or before this offset are skipped below,
			// because the group can start earlier than the first visible position.
			int offset = view.PositionToOffset(firstVisiblePosition);
			// The bound is <= length so that an empty last line at the end of the document still
			// gets a layout.
			for (int pos = offset; pos <= length; ) {
				// Get the cached layout groups
				var layoutGroupList = layoutGroupCache.GetLayoutGroups(view, classificationTagAggregator, intraTextSpacerTagAggregator, pos, viewportSize.Width, (viewHeight - height), estimatedLineHeight, allowCache);
				// No ranges means the position is past the last line.
				if (layoutGroupList.Count == 0)
					break;

				// Process each group
				foreach (var layoutGroup in layoutGroupList) {

					// Add lines
					foreach (var layout in layoutGroup.Items) {
						// An offset of 0 or less takes every line; otherwise wrapped rows ending
						// at or before the first visible offset are left out.
						if ((offset <= 0) || (layout.EndOffset > offset)) {
							viewLineNumber++;
							result.Add(layout);
							result.FullyVisibleCount++;

							// Apply the top of this line
							var background = layout.VisualBackground;
							if (background != null)
								background.Y = height;
							var foreground = layout.VisualForeground;
							if (foreground != null)
								foreground.Y = height;

							// Increment the height
							height += layout.Size.Height;

							// Detect if the line is partially visible
							if (height >= viewHeight) {
								// A line crossing the bottom edge is not fully visible and stays
								// only when partial lines are requested; a line ending exactly at
								// the edge counts as fully visible.
								if (height > viewHeight) {
									result.FullyVisibleCount--;
									if (!includePartiallyVisibleLines)
										result.RemoveAt(result.Count - 1);
								}
								break;
							}
						}
					}
					// The next pass starts at this group's end, which lies past its line break.
					pos = layoutGroup.TextRange.EndOffset;
					if (height >= viewHeight)
						break;
				}
				if (height >= viewHeight)
					break;

				// Apply any pending invalidations as we are already perfoming a layout and don't want to trigger unnecessary ones later
				if (allowCache)
					this.ApplyInvalidatedRanges();
			}

			return result;
		}

		/// <summary>
		/// Sets the pending snapshot.
		/// </summary>
		/// <param name="snapshot">The <see cref="ITextSnapshot"/> to apply later.</param>
		/// <param name="textChange">The <see cref="ITextChange"/> that produced the snapshot.</param>
		public void SetPendingSnapshot(ITextSnapshot snapshot, ITextChange textChange) {
			// Invalidate all if the change is invalid
			if ((currentSnapshot == null) || (textChange == null) || ((currentSnapshot != null) && (currentSnapshot.Document != snapshot.Document)))
				InvalidateAllCore();
			else {
				// Otherwise, build list of invalidated ranges
				var operationCollection = textChange.Operations;

				// If a replacement operation occurred, invalidate all is safest for now as it could have significantly altered lexical state and other rangers
				if (textChange.LastTextReplacementOperationIndex != -1)
					InvalidateAllCore();
				else {
					foreach (ITextChangeOperation op in operationCollection) {
						// Each operation's deleted span is queued with its length change, which
						// shifts the groups after that span.
						InvalidateTextRangeCore(new TextRange(((ITextChangeRangedOperation)op).StartOffset, ((ITextChangeRangedOperation)op).DeletionEndOffset), ((ITextChangeRangedOperation)op).LengthDelta);
					}
				}
			}

			// Wait on initial layout until the snapshot is requested
			pendingSnapshot = snapshot;
			// The snapshot itself is applied later by ApplyPendingSnapshot, which PerformLayout
			// calls.
			this.LayoutRequired?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler LayoutRequested;
		public event EventHandler LayoutRequired;

	}
}
