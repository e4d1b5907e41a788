using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Rendering;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {
	/// <summary>
	/// Builds the wrapped text lines for one view line, along with the background runs that go with
	/// them.
	/// </summary>
	static class TextViewLineLayoutGroupFactory {
		/// <summary>
		/// Both formatters are created once and shared, and the one that matches the editor's
		/// current formatting mode is chosen for each layout.
		/// </summary>
		static TextFormatter textFormatterDisplay = TextFormatter.Create(TextFormattingMode.Display);
		static TextFormatter textFormatterIdeal = TextFormatter.Create(TextFormattingMode.Ideal);

		/// <summary>
		/// Combines a sequenced list of style based ISequencedRun instances with a sequenced list of merged styles,
		/// and returns a new list of only sequenced runs that have a background or border.
		/// This is necessary because otherwise, sometimes a subsumed styles background doesn't cascade up a subsuming merged styles,
		/// which is required if background (and border) rendering is to take place.  This is only an issue when the second level
		/// of styles that does get created doesn't actually contribute any additional attributes.
		/// </summary>
		/// <param name="sequencedRuns">A collection of seqeunced text runs.</param>
		/// <returns>A collection of sequenced text runs that only contain background information.</returns>
		static SequencedRunCollection CreateBackgroundSequencedStyleRuns(SequencedRunCollection sequencedRuns) {
			SequencedRunCollection backgroundSequencedRuns = new SequencedRunCollection();

			if (sequencedRuns != null) {
				ISequencedRun lastNewRun = null;

				foreach (ISequencedRun sequencedRun in sequencedRuns) {
					if (sequencedRun.HasBackground || sequencedRun.HasBorder) {
						// A background run can only grow when the run just before it in the full
						// list could be combined with it. A spacer or collapsed run in between
						// returns false, which starts a new background run.
						if (lastNewRun != null && lastNewRun.CanCombineByBackgroundAndBorder(sequencedRun))
							backgroundSequencedRuns[backgroundSequencedRuns.Count - 1].TextRange = new TextRange(backgroundSequencedRuns[backgroundSequencedRuns.Count - 1].TextRange.StartOffset, sequencedRun.TextRange.EndOffset);
						else
							backgroundSequencedRuns.Add(new SequencedStyleRun(sequencedRun.TextRange, sequencedRun.SourceTextRange, sequencedRun.Style));
					}
					// This is updated for every run, including runs with no background, so only
					// runs that are truly next to each other can be combined.
					lastNewRun = sequencedRun;
				}
			}

			return backgroundSequencedRuns;
		}

		/// <summary>
		/// Creates the sequenced runs for the text range from the specified <see cref="ITagAggregator{T}"/> of <see cref="IClassificationTag"/>.
		/// </summary>
		/// <param name="registry">The <see cref="IHighlightingStyleRegistry"/> to use.</param>
		/// <param name="classificationTagAggregator">An <see cref="ITagAggregator{T}"/> of <see cref="IClassificationTag"/>.</param>
		/// <param name="desiredSnapshotRange">The range to retrieve sequenced runs for, where the range is represents the text in the last <see cref="SequencedRunCollection"/>.</param>
		/// <param name="collapsedRanges">An <see cref="NormalizedTextSnapshotRangeCollection"/> of collapsed ranges for which to retrieve in-line adornments for.</param>
		/// <param name="intraTextSpacerTagRanges">A <see cref="List{T}"/> of <see cref="TagSnapshotRange{T}"/> of <see cref="IIntraTextSpacerTag"/> instances.</param>
		/// <returns>A <see cref="SequencedRunCollection"/> representing the sequenced runs.</returns>
		static SequencedRunCollection CreateSequencedRuns(IHighlightingStyleRegistry registry, ITagAggregator<IClassificationTag> classificationTagAggregator, TextSnapshotRange desiredSnapshotRange, NormalizedTextSnapshotRangeCollection collapsedRanges, List<TagSnapshotRange<IIntraTextSpacerTag>> intraTextSpacerTagRanges) {
			SequencedRunCollection sequencedRuns = new SequencedRunCollection();
			int collapsedRangeIndex = 0;
			// The collapsed ranges are used in order, and the index always points one past the
			// current working range. A deleted range means there are no more collapsed ranges.
			TextSnapshotRange workingCollapsedRange = ((collapsedRanges != null) && (collapsedRangeIndex < collapsedRanges.Count) ? collapsedRanges[collapsedRangeIndex++] : TextSnapshotRange.Deleted);
			int intraTextSpacerTagIndex = 0;
			// -1 means there are no more spacer tags. Otherwise this holds the start offset of the
			// tag at intraTextSpacerTagIndex, so the index and the offset must be moved forward
			// together.
			int nextIntraTextSpacerTagRangeStartOffset = (intraTextSpacerTagRanges != null) && (intraTextSpacerTagIndex < intraTextSpacerTagRanges.Count) ? intraTextSpacerTagRanges[intraTextSpacerTagIndex].SnapshotRange.StartOffset : -1;
			int startOffset = desiredSnapshotRange.StartOffset;

			// Special processing for zero-length snapshot ranges which is used to add intra-text spacers
			if (desiredSnapshotRange.IsZeroLength) {
				// The tag query uses a one-character range so the aggregator sees a real range.
				// Only the tags it caches along the way matter here, not the runs.
				TextSnapshotRange workSnapshotRange = new TextSnapshotRange(desiredSnapshotRange.Snapshot, desiredSnapshotRange.StartOffset, desiredSnapshotRange.StartOffset + 1);
				IEnumerable<TagSnapshotRange<IClassificationTag>> tagRanges = classificationTagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(workSnapshotRange), desiredSnapshotRange);
				if (tagRanges != null) {
					foreach (TagSnapshotRange<IClassificationTag> tagRange in tagRanges) {
						// Do nothing.  We just need to enumerate the tag ranges to retrieve any cached classification
						// information along the zero-length range
					}
				}
			}

			while (startOffset < desiredSnapshotRange.EndOffset) {
				// IMPORTANT: do not use 'else if' in this logic because it needs to all fall through...

				// Should process this collapsed range first?
				if (!workingCollapsedRange.IsDeleted && workingCollapsedRange.Contains(startOffset)) {
					TagSnapshotRange<IIntraTextSpacerTag> tagRange = null;
					// A spacer tag goes with a collapsed run only if its range is exactly that
					// collapsed range and it starts at the current offset. Otherwise the tag is
					// handled later as a stand-alone spacer.
					if ((nextIntraTextSpacerTagRangeStartOffset != -1) && (nextIntraTextSpacerTagRangeStartOffset == startOffset) && (intraTextSpacerTagRanges[intraTextSpacerTagIndex].SnapshotRange == workingCollapsedRange)) {
						tagRange = intraTextSpacerTagRanges[intraTextSpacerTagIndex];
						nextIntraTextSpacerTagRangeStartOffset = ((intraTextSpacerTagRanges != null) && (++intraTextSpacerTagIndex < intraTextSpacerTagRanges.Count) ? intraTextSpacerTagRanges[intraTextSpacerTagIndex].SnapshotRange.StartOffset : -1);
						if ((nextIntraTextSpacerTagRangeStartOffset != -1) && (nextIntraTextSpacerTagRangeStartOffset == startOffset)) {
							// A second spacer at the same offset that reaches past the collapsed
							// range has its next start moved to the collapsed range's end. This
							// keeps the skip step from throwing it away, and it is merged there
							// instead.
							if (intraTextSpacerTagRanges[intraTextSpacerTagIndex].SnapshotRange.EndOffset > workingCollapsedRange.EndOffset)
								nextIntraTextSpacerTagRangeStartOffset = workingCollapsedRange.EndOffset;
						}
					}

					sequencedRuns.Add(new SequencedCollapsedRun(workingCollapsedRange, tagRange));
					// Jumping to the end of the collapsed range means none of the hidden text gets
					// a classification run.
					startOffset = workingCollapsedRange.EndOffset;
					workingCollapsedRange = ((collapsedRanges != null) && (collapsedRangeIndex < collapsedRanges.Count) ? collapsedRanges[collapsedRangeIndex++] : TextSnapshotRange.Deleted);

					// Now see if we need to skip processing
					if (startOffset >= desiredSnapshotRange.EndOffset)
						break;  // Break out of While loop...finish up working ranges outside main processing

					// See if we need to restart this loop because we add collapsed ranges that are right next to each other
					if (!workingCollapsedRange.IsDeleted && (workingCollapsedRange.StartOffset == startOffset))
						continue;
				}

				// Skip any intra-text spacer tags that start before this offset
				while ((nextIntraTextSpacerTagRangeStartOffset != -1) && (nextIntraTextSpacerTagRangeStartOffset < startOffset))
					nextIntraTextSpacerTagRangeStartOffset = ((intraTextSpacerTagRanges != null) && (++intraTextSpacerTagIndex < intraTextSpacerTagRanges.Count) ? intraTextSpacerTagRanges[intraTextSpacerTagIndex].SnapshotRange.StartOffset : -1);

				// Classification runs only up to the next collapsed range, or to the end of the
				// range being laid out. This keeps style runs from ever overlapping collapsed
				// runs.
				TextSnapshotRange workingSnapshotRange = new TextSnapshotRange(desiredSnapshotRange.Snapshot, startOffset, (!workingCollapsedRange.IsDeleted && (workingCollapsedRange.StartOffset > startOffset) ? workingCollapsedRange.StartOffset : desiredSnapshotRange.EndOffset));
				startOffset = workingSnapshotRange.EndOffset;
				IEnumerable<TagSnapshotRange<IClassificationTag>> tagRanges1 = classificationTagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(workingSnapshotRange), desiredSnapshotRange);
				if (tagRanges1 != null) {
					IClassificationType lastClassificationType = null;
					IHighlightingStyle highlightingStyle;
					// Starting at int.MaxValue makes the first tag look as if the tags wrapped
					// round, so the index hint starts at -1.
					int previousStartOffset = int.MaxValue;
					int lastIndex = -1;
					foreach (TagSnapshotRange<IClassificationTag> tagRange in tagRanges1) {
						IClassificationTag tag = tagRange.Tag;
						if (tag != null) {
							lastClassificationType = tag.ClassificationType;
							if (lastClassificationType != null) {
								if (!tagRange.SnapshotRange.IsZeroLength && workingSnapshotRange.OverlapsWith(tagRange.SnapshotRange)) {
									// If a tag starts before the previous one ended, the tag order
									// has gone back, so the index hint can no longer be trusted
									// and a binary search is done again.
									if (tagRange.SnapshotRange.StartOffset < previousStartOffset) {
										// Must have wrapped around to the side, in which case we need to start a fresh merge
										lastIndex = -1;
									}

									highlightingStyle = (registry != null ? registry.GetHighlightingStyle(tag, lastClassificationType) : null);
									// Styles with only default formatting would add nothing, so
									// they are skipped and no run is made for them.
									if ((highlightingStyle != null) && !highlightingStyle.HasDefaultFormatting) {
										TextSnapshotRange textRangeForMerge = tagRange.SnapshotRange;
										// Make sure that the source text is within the working snapshot range
										if ((textRangeForMerge.StartOffset < workingSnapshotRange.StartOffset) || (textRangeForMerge.EndOffset > workingSnapshotRange.EndOffset))
											textRangeForMerge = new TextSnapshotRange(textRangeForMerge.Snapshot, Math.Max(textRangeForMerge.StartOffset, workingSnapshotRange.StartOffset), Math.Min(textRangeForMerge.EndOffset, workingSnapshotRange.EndOffset));
										// The merge is clipped to the working range, so a tag that
										// reaches into a collapsed region still only styles
										// visible text.
										lastIndex = MergeSequencedRun(sequencedRuns, lastIndex, textRangeForMerge, highlightingStyle, true);
										previousStartOffset = tagRange.SnapshotRange.EndOffset;
									}
								}
							}
						}
					}
				}

				// See if we need to process intra-text spacer tags in the text we just displayed
				if ((nextIntraTextSpacerTagRangeStartOffset != -1) && (nextIntraTextSpacerTagRangeStartOffset < startOffset)) {
					// The index hint is never set to anything but -1 here, so every spacer insert
					// starts with a binary search.
					int lastIndex = -1;
					while ((nextIntraTextSpacerTagRangeStartOffset != -1) && (nextIntraTextSpacerTagRangeStartOffset < startOffset)) {
						MergeSequencedRun(sequencedRuns, lastIndex, nextIntraTextSpacerTagRangeStartOffset, intraTextSpacerTagRanges[intraTextSpacerTagIndex]);
						nextIntraTextSpacerTagRangeStartOffset = ((intraTextSpacerTagRanges != null) && (++intraTextSpacerTagIndex < intraTextSpacerTagRanges.Count) ? intraTextSpacerTagRanges[intraTextSpacerTagIndex].SnapshotRange.StartOffset : -1);
					}
				}
			}

			// See if we need to add an intra-text spacer at the end of the line
			if ((nextIntraTextSpacerTagRangeStartOffset != -1) && (nextIntraTextSpacerTagRangeStartOffset == startOffset)) {
				// This catches spacers at the very end of the range, which the main loop leaves
				// behind because it only handles offsets below the end.
				int lastIndex = -1;
				while ((nextIntraTextSpacerTagRangeStartOffset != -1) && (nextIntraTextSpacerTagRangeStartOffset == startOffset)) {
					MergeSequencedRun(sequencedRuns, lastIndex, nextIntraTextSpacerTagRangeStartOffset, intraTextSpacerTagRanges[intraTextSpacerTagIndex]);
					nextIntraTextSpacerTagRangeStartOffset = ((intraTextSpacerTagRanges != null) && (++intraTextSpacerTagIndex < intraTextSpacerTagRanges.Count) ? intraTextSpacerTagRanges[intraTextSpacerTagIndex].SnapshotRange.StartOffset : -1);
				}
			}

			// Go in reverse to cleanup some wasted space
			for (int index = sequencedRuns.Count - 1; index > 0; index--) {
				// The list is walked backwards so that removing index never moves runs that have
				// not been checked yet.
				if (sequencedRuns[index - 1].CombineIfAdjacent(sequencedRuns[index]))
					sequencedRuns.RemoveAt(index);
			}

			return sequencedRuns;
		}

		/// <summary>
		/// Merges a highliting styles into the specified sequenced text runs.
		/// </summary>
		/// <param name="sequencedRuns">The sequenced text runs that should contain the merge result.</param>
		/// <param name="lastModifiedIndex">The last index that we modified so we can try that first, before searching more heavily.</param>
		/// <param name="snapshotRange">The range of text that the style applies to.</param>
		/// <param name="style">The style to merge.</param>
		/// <param name="mergeAbove">If <c>true</c>, specifies that this style merge is taking place from above; otherwise, it is being done from below.</param>
		/// <returns>The index of the sequenced run that was last modified.</returns>
		static int MergeSequencedRun(SequencedRunCollection sequencedRuns, int lastModifiedIndex, TextSnapshotRange snapshotRange, IHighlightingStyle style, bool mergeAbove) {
			int lastModifiedRunIndex = -1;

			// Optimization:  If we're always increasing, just use the index from the last time around (and if the range follows the last one exactly), so we don't have to look around
			int overrideIndex = -1;
			if ((lastModifiedIndex >= 0) && (lastModifiedIndex < sequencedRuns.Count)) {
				// The hint is only used when the new range starts at or after the last modified
				// run and not past the next one's start. The result must match what a binary
				// search would find.
				if (snapshotRange.StartOffset >= sequencedRuns[lastModifiedIndex].TextRange.EndOffset) {
					if (lastModifiedIndex + 1 == sequencedRuns.Count) {
						overrideIndex = sequencedRuns.Count;
					}
					else if (lastModifiedIndex + 1 < sequencedRuns.Count) {
						if (snapshotRange.StartOffset <= sequencedRuns[lastModifiedIndex + 1].TextRange.StartOffset) {
							overrideIndex = lastModifiedIndex + 1;
						}
					}
				}
			}

			// Find the TextRange with a binary search
			int index = overrideIndex;
			if (index == -1) {
				// A complement result is the insert position, so the index points at the first run
				// that does not start before the offset.
				index = sequencedRuns.BinarySearch(snapshotRange.StartOffset);
				if (index < 0)
					index = ~index;
			}

			// Heres where all the logic/work/merging/adding/splitting starts
			if (index < sequencedRuns.Count) {
				// Adapt any TextRange's that we are overlapping
				for (int adaptIndex = index; adaptIndex < sequencedRuns.Count; adaptIndex++) {
					ISequencedRun item = sequencedRuns[adaptIndex];
					TextRange itemSnapshotRange = item.TextRange;

					// Make sure we overlap with that TextRange
					if (snapshotRange.EndOffset <= itemSnapshotRange.StartOffset)
						// No longer overlapping, so we're done - break out of loop
						break;

					// This pass only splits runs, so each existing run ends up fully inside or
					// fully outside the new range before any styles are merged.
					if (itemSnapshotRange.OverlapsWith(snapshotRange)) {
						// If we need to split the found TextRange
						if (snapshotRange.StartOffset > itemSnapshotRange.StartOffset) {
							// Example: a run covering 10 to 20 with a new range starting at 14 is
							// split at 14, and the part from 14 to 20 is inserted after it.
							sequencedRuns.Insert(adaptIndex + 1, item.Split(snapshotRange.StartOffset));
							lastModifiedRunIndex = adaptIndex + 1;
						}
						else if (itemSnapshotRange.Contains(snapshotRange.EndOffset)) {
							sequencedRuns.Insert(adaptIndex + 1, item.Split(snapshotRange.EndOffset));
							lastModifiedRunIndex = adaptIndex + 1;
						}
					}
				}

				// Merge the TextRange with ones we overlap with (now that we've adapted any TextRange's we are overlapping with)
				int currentStartOffset = snapshotRange.StartOffset;
				for (int mergeIndex = index; mergeIndex < sequencedRuns.Count; mergeIndex++) {
					ISequencedRun item = sequencedRuns[mergeIndex];
					TextRange itemSnapshotRange = item.TextRange;

					// Check TextRange before us - add a span to fill the gap
					if (currentStartOffset < itemSnapshotRange.StartOffset) {
						if (snapshotRange.EndOffset < itemSnapshotRange.StartOffset) {
							sequencedRuns.Insert(mergeIndex, new SequencedStyleRun(new TextSnapshotRange(snapshotRange.Snapshot, currentStartOffset, snapshotRange.EndOffset), snapshotRange, style));
							lastModifiedRunIndex = mergeIndex;
							currentStartOffset = snapshotRange.EndOffset;
							break;
						}
						else {
							sequencedRuns.Insert(mergeIndex, new SequencedStyleRun(new TextSnapshotRange(snapshotRange.Snapshot, currentStartOffset, itemSnapshotRange.StartOffset), snapshotRange, style));
							lastModifiedRunIndex = mergeIndex;
							currentStartOffset = itemSnapshotRange.StartOffset;
						}
					}
					else {
						// Set the start offset to the end of this TextRange
						currentStartOffset = itemSnapshotRange.EndOffset;

						// Check if we're beyond the snapshotRange we need to process
						if (snapshotRange.EndOffset <= itemSnapshotRange.StartOffset)
							// No longer overlapping, so we're done - break out of loop
							break;

						if (itemSnapshotRange.OverlapsWith(snapshotRange)) {
							// Merge the sequencedRun with the style
							bool oldModifiedItemHasBorder = item.HasBorder;
							item.Merge(style, mergeAbove);
							lastModifiedRunIndex = mergeIndex;
							// The source range is only set when this merge adds the first border.
							// This way it points at the range that added the border, not at runs
							// that were combined.
							if (!oldModifiedItemHasBorder && (item.HasBorder != oldModifiedItemHasBorder))
								// New borders need to point to source TextRange since we don't want an entire combined run to be considered "the source"
								item.SourceTextRange = snapshotRange;
						}
					}
				}

				// Any part of the range past the last run is added as a new style run at the end
				// of the list.
				if (currentStartOffset < snapshotRange.EndOffset) {
					// Add a TextRange at the end
					sequencedRuns.Add(new SequencedStyleRun(new TextSnapshotRange(snapshotRange.Snapshot, currentStartOffset, snapshotRange.EndOffset), snapshotRange, style));
					lastModifiedRunIndex = sequencedRuns.Count - 1;
				}

			}
			else {
				// New empty sequencedRuns, can just add new TextRange right away
				sequencedRuns.Add(new SequencedStyleRun(snapshotRange, snapshotRange, style));
				lastModifiedRunIndex = sequencedRuns.Count - 1;
			}

			return lastModifiedRunIndex;
		}

		/// <summary>
		/// Merges an intra-text spacer TextRange into the specified sequenced text runs.
		/// </summary>
		/// <param name="sequencedRuns">The sequenced text runs that should contain the merge result.</param>
		/// <param name="lastModifiedIndex">The last index that we modified so we can try that first, before searching more heavily.</param>
		/// <param name="offset">The offset where the spacer should be present.</param>
		/// <param name="tagRange">The <see cref="TagSnapshotRange{T}"/> of <see cref="IIntraTextSpacerTag"/> instances that apply.</param>
		/// <returns>The index of the sequenced run that was last modified.</returns>
		static int MergeSequencedRun(SequencedRunCollection sequencedRuns, int lastModifiedIndex, int offset, TagSnapshotRange<IIntraTextSpacerTag> tagRange) {
			int lastModifiedRunIndex = -1;

			// Optimization:  If we're always increasing, just use the index from the last time around (and if the range follows the last one exactly), so we don't have to look around
			int overrideIndex = -1;
			if ((lastModifiedIndex >= 0) && (lastModifiedIndex < sequencedRuns.Count)) {
				if (offset >= sequencedRuns[lastModifiedIndex].TextRange.EndOffset) {
					if (lastModifiedIndex + 1 == sequencedRuns.Count) {
						overrideIndex = sequencedRuns.Count;
					}
					else if (lastModifiedIndex + 1 < sequencedRuns.Count) {
						if (offset <= sequencedRuns[lastModifiedIndex + 1].TextRange.StartOffset) {
							overrideIndex = lastModifiedIndex + 1;
						}
					}
				}
			}

			// Find the TextRange with a binary search
			int index = overrideIndex;
			if (index == -1) {
				index = sequencedRuns.BinarySearch(offset);
				if (index < 0)
					index = ~index;
			}

			// Here's where all the logic/work/merging/adding/splitting starts
			if (index < sequencedRuns.Count) {

				// Process the text run
				for (int adaptIndex = index; adaptIndex < sequencedRuns.Count; adaptIndex++) {
					ISequencedRun item = sequencedRuns[adaptIndex];
					TextRange itemSnapshotRange = item.TextRange;

					// A spacer that lands on a run boundary goes in before that run. Because
					// offset equals the start in that case, a spacer on the same offset as an
					// earlier spacer also goes in before it.
					if (offset <= itemSnapshotRange.StartOffset) {
						sequencedRuns.Insert(adaptIndex, new SequencedSpacerRun(offset, tagRange));
						lastModifiedRunIndex = adaptIndex;
						break;
					}
					else if (offset < itemSnapshotRange.EndOffset) {
						// A spacer inside a run splits the run, so the spacer sits between the two
						// halves and the text keeps its order.
						ISequencedRun item2 = item.Split(offset);
						sequencedRuns.Insert(adaptIndex + 1, new SequencedSpacerRun(offset, tagRange));
						sequencedRuns.Insert(adaptIndex + 2, item2);
						lastModifiedRunIndex = adaptIndex + 1;
						break;
					}
				}
			}
			if (lastModifiedRunIndex == -1) {
				// No run was modified, so add the spacer at the end
				sequencedRuns.Add(new SequencedSpacerRun(offset, tagRange));
				lastModifiedRunIndex = sequencedRuns.Count - 1;
			}

			return lastModifiedRunIndex;
		}

		public static TextViewLineLayoutGroup CreateLayoutGroup(ITextView view, ITagAggregator<IClassificationTag> classificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, TextRange textRange, double viewportWidth) {
			// Get the collapsed ranges first so that we can include them in the classification pass (so zero-length intra-text spacers are included)
			TextSnapshotRange snapshotRange = new TextSnapshotRange(view.CurrentSnapshot, textRange);
			NormalizedTextSnapshotRangeCollection collapsedRanges = null;
			var collapsedRegionManager = view.CollapsedRegionManager;
			if (collapsedRegionManager != null)
				collapsedRanges = collapsedRegionManager.GetCollapsedRanges(snapshotRange);

			// Include the intra-text spacers (we have to combine and sort with the collapsed ranges, and start offset should never be zero or less now, since we opted to include zero-length spacers at the beginning of a line in the EditorLineRangeProvider)...
			TextSnapshotRange desiredSnapshotRange = new TextSnapshotRange(view.CurrentSnapshot, textRange.StartOffset, textRange.EndOffset + 1);
			// The spacer tags are only queried outside the collapsed text, so tags hidden inside a
			// folded region are never shown.
			NormalizedTextSnapshotRangeCollection invertedCollapsedRanges = (collapsedRanges != null ? collapsedRanges.GetInverse(desiredSnapshotRange) : new NormalizedTextSnapshotRangeCollection(desiredSnapshotRange));
			List<TagSnapshotRange<IIntraTextSpacerTag>> intraTextSpacerTagRanges = null;
			if (invertedCollapsedRanges != null) {
				IEnumerable<TagSnapshotRange<IIntraTextSpacerTag>> tagRanges = intraTextSpacerTagAggregator.GetTags(invertedCollapsedRanges, view);
				if (tagRanges != null) {
					// Add any pure spacer (without collapsed outlining)
					foreach (TagSnapshotRange<IIntraTextSpacerTag> tagRange in tagRanges) {
						// Only spacers that start inside this line's range are kept. A spacer that
						// starts on another line is left for that line's layout.
						if (snapshotRange.IntersectsWith(tagRange.SnapshotRange.StartOffset)) {
							if (intraTextSpacerTagRanges == null)
								intraTextSpacerTagRanges = new List<TagSnapshotRange<IIntraTextSpacerTag>>();

							// Because we are enumerating every single character in the document, the outputted tag range could contain the same reference it returned on a previous iteration
							if (!intraTextSpacerTagRanges.Contains(tagRange))
								intraTextSpacerTagRanges.Add(tagRange);
						}
					}

					// Add any spacer that overlaps a collapsed range (those need to be rendered between the spacer and the collapsed text)
					if (collapsedRanges != null) {
						// Add any holder for any collapsed range
						foreach (TextSnapshotRange collapsedRange in collapsedRanges) {
							tagRanges = intraTextSpacerTagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange(collapsedRange.Snapshot, collapsedRange.StartOffset, collapsedRange.StartOffset + 1)), view);
							if (tagRanges != null) {
								foreach (TagSnapshotRange<IIntraTextSpacerTag> tagRange in tagRanges) {
									// Only a spacer whose range matches a collapsed range exactly
									// is added here. The first match wins, so there is at most one
									// spacer for each collapsed range.
									if (tagRange.SnapshotRange == collapsedRange) {
										if (intraTextSpacerTagRanges == null)
											intraTextSpacerTagRanges = new List<TagSnapshotRange<IIntraTextSpacerTag>>();
										intraTextSpacerTagRanges.Add(tagRange);
										break;
									}
								}
							}
						}
					}

					// Sort
					if (intraTextSpacerTagRanges != null)
						intraTextSpacerTagRanges.Sort((TagSnapshotRange<IIntraTextSpacerTag> left, TagSnapshotRange<IIntraTextSpacerTag> right) => {
							if (left == null)
								return (right == null ? 0 : -1);
							if (right == null)
								return 1;
							return left.SnapshotRange.StartOffset.CompareTo(right.SnapshotRange.StartOffset);
						});
				}
			}

			// Get the rendering cache so we can use the default text run properties
			RenderingCache cache = view.SyntaxEditor.RenderingCache;
			// With no rendering cache there are no default run properties, so no layout can be
			// made and the caller gets null.
			if (cache == null)
				return null;

			// Retrieve the rendering cache data
			RenderingCacheData data = cache[view];
			if (data == null)
				return null;

			// Create the sequenced runs
			SequencedRunCollection sequencedRuns = TextViewLineLayoutGroupFactory.CreateSequencedRuns(view.HighlightingStyleRegistry, classificationTagAggregator, desiredSnapshotRange, collapsedRanges, intraTextSpacerTagRanges);
			SequencedRunCollection sequencedStyleRuns = TextViewLineLayoutGroupFactory.CreateBackgroundSequencedStyleRuns(sequencedRuns);

			// Create a base TextParagraphProperties
			double tabSize = data.DefaultTextRunProperties.SpaceSize.Width * view.SyntaxEditor.Document.TabSize;
			TextFormattingParagraphProperties textParagraphProperties = new TextFormattingParagraphProperties(data.DefaultTextRunProperties, tabSize);

			double lineHeight = data.DefaultTextRunProperties.SpaceSize.Height;
			TextLineFormattingSource source = new TextLineFormattingSource(view, textRange.StartOffset, textRange.Length, sequencedRuns, data);
			IList<TextControlChar> controlChars = source.ControlChars;
			int totalCharacterDelta = source.TotalCharacterDelta;
			// The width is kept at 1 or more, so a viewport of zero or negative width cannot give
			// the formatter an unusable wrap width.
			double extent = Math.Max(1, viewportWidth);

			// A width of 0 is used when word wrap is off, so the whole line is formatted as one
			// line.
			double wrapWidth = view.ViewLineFormattingOptions.WordWrapMode == WordWrapMode.Word ? extent : 0;

			TextFormatter textFormatter;
			if (TextOptions.GetTextFormattingMode(view.SyntaxEditor) == TextFormattingMode.Display) {
				textFormatter = textFormatterDisplay;
			}
			else {
				textFormatter = textFormatterIdeal;
			}

			IList<TextLine> textLines = new List<TextLine>();
			int end = 0;
			TextLineBreak lastTextLineBreak = null;
			// The loop counts characters in the formatting source. This is the text length
			// adjusted by TotalCharacterDelta, and may differ from the snapshot length once
			// control characters and spacers are taken into account.
			while (end < (textRange.Length - totalCharacterDelta)) {

				TextLine currentLine = textFormatter.FormatLine(
				source,
				end,
				wrapWidth,
				textParagraphProperties,
				lastTextLineBreak);

				textLines.Add(currentLine);
				// Each wrapped line gets the break from the line before it, so the formatter can
				// carry on from where that line stopped.
				lastTextLineBreak = currentLine.GetTextLineBreak();
				end += currentLine.Length;
			}

			// A line with no text still needs one formatted line so that it has a height and
			// somewhere to put the caret.
			if (textLines.Count == 0) {
				TextLine currentLine = textFormatter.FormatLine(
				source,
				end,
				wrapWidth,
				textParagraphProperties,
				null);
				textLines.Add(currentLine);
			}
			return new TextViewLineLayoutGroup(view.SyntaxEditor.FontSize, lineHeight, textRange, textLines, sequencedStyleRuns, controlChars);
		}
	}
}
