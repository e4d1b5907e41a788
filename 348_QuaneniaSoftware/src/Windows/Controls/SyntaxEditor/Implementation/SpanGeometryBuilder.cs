using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Contains helper methods for building <see cref="Geometry"/> instances for various spans of text.
	/// </summary>
	internal static class SpanGeometryBuilder {

		/// <summary>
		/// Returns the <see cref="Geometry"/> for the specified span of text.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> that contains the text.</param>
		/// <param name="positionRange">The <see cref="TextPositionRange"/> to build geometry for.</param>
		/// <returns>The <see cref="Geometry"/> for the text.</returns>
		internal static Geometry GetBlockGeometry(IEditorView view, TextPositionRange positionRange) {
			// Normalize
			positionRange.Normalize();
			// A block range with no length produces no geometry at all, which callers receive as
			// null.
			if (positionRange.IsZeroLength) return null;

			var visibleViewLines = new List<IEditorViewLine>(view.VisibleViewLines);
			if ((visibleViewLines == null) || (visibleViewLines.Count == 0)) return null;

			// If at the beginning, insert previous view line with same y offset as the first visible line
			var previousLine = visibleViewLines[0].PreviousLine;
			// One line beyond each end of the visible area is included, so a block that continues
			// off screen still gets outline edges that run past the viewport.
			if (previousLine != null)
				visibleViewLines.Insert(0, previousLine);

			// If at the end, insert next view line with same y offset as the last visible line
			var nextLine = visibleViewLines[visibleViewLines.Count - 1].NextLine;
			if (nextLine != null)
				visibleViewLines.Add(nextLine);

			var geometry = new PathGeometry();
			geometry.FillRule = FillRule.Nonzero;

			IList<IList<TextBounds>> viewLineBoundsList = new List<IList<TextBounds>>();

			TextPosition firstPosition = positionRange.FirstPosition;
			TextPosition lastPosition = positionRange.LastPosition;
			IEditorViewLine firstViewLine = view.GetViewLine(firstPosition);
			IEditorViewLine lastViewLine = view.GetViewLine(lastPosition);
			TextBounds firstCharacterBounds = firstViewLine.GetCharacterBounds(firstPosition);
			TextBounds lastCharacterBounds = lastViewLine.GetCharacterBounds(lastPosition);

			// The x edges come from the leading edge of the first and last characters. In
			// right-to-left runs that leading edge is Right, and Normalize orders the pair.
			var mergedXRange = new Range((int)Math.Round(firstCharacterBounds.IsLeftToRight ? firstCharacterBounds.Left : firstCharacterBounds.Right), (int)Math.Round(lastCharacterBounds.IsLeftToRight ? lastCharacterBounds.Left : lastCharacterBounds.Right));
			mergedXRange.Normalize();

			foreach (var viewLine in visibleViewLines) {
				// A line is also kept when the block starts past its hard line break, that is, in
				// virtual space beyond the line's end.
				if ((!positionRange.IntersectsWith(new TextPositionRange(viewLine.StartPosition, viewLine.EndPosition))) && (!((viewLine.HasHardLineBreak) && (viewLine.EndPosition.Line == positionRange.StartPosition.Line) && (viewLine.EndPosition.Character < positionRange.StartPosition.Character)))) continue;

				// Get actual range that includes virtual space
				var mergedPositionRange = new TextPositionRange(viewLine.LocationToPosition(mergedXRange.Min), viewLine.LocationToPosition(mergedXRange.Max));

				IList<TextBounds> characterBoundsList = viewLine.GetTextBounds(mergedPositionRange);
				if (characterBoundsList.Count > 0) {
					viewLineBoundsList.Add(characterBoundsList);
					foreach (var bounds in characterBoundsList) {
						if (bounds.IsYValid) {
							// Adding 0.5 to rounded coordinates puts edges on pixel centres for
							// crisp 1px strokes. Width is at least 1, so an empty column still
							// shows.
							var rect = new Rect(Math.Round(bounds.Left) + 0.5, Math.Round(bounds.Top) + 0.5, Math.Max(1, Math.Round(bounds.Right) - Math.Round(bounds.Left) - 1), Math.Max(0, Math.Round(bounds.Height - 1)));

							var rectangleGeometry = new RectangleGeometry();
							rectangleGeometry.Rect = rect;
							rectangleGeometry.Freeze();
							geometry.AddGeometry(rectangleGeometry);
						}
					}
				}
			}

			// Bridges must be added before freezing, while the collected per-line bounds still
			// hold unpadded rects.
			MergeCloseBlocksVertically(geometry, viewLineBoundsList);

			geometry.Freeze();
			// Outlining unions the overlapping rectangles into a single shape.
			return geometry.GetOutlinedPathGeometry();
		}

		/// <summary>
		/// Returns the <see cref="Geometry"/> for the specified range provider.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> that contains the text range provider.</param>
		/// <param name="textRangeObj">An object that holds a <see cref="TextRange"/>.</param>
		/// <param name="fillWidth">Whether to fill the longest line's width.</param>
		/// <returns>A <see cref="System.Windows.Media.Geometry"/> representing the text of the text range provider.</returns>
		internal static Geometry GetContinuousGeometry(IEditorView view, ITextRangeProvider textRangeObj, bool fillWidth) {
			if (textRangeObj == null) throw new ArgumentNullException("textRangeObj");

			TextRange textRange = textRangeObj.TextRange;
			if (textRange.IsZeroLength) return null;

			var visibleViewLines = new List<IEditorViewLine>(view.VisibleViewLines);
			if ((visibleViewLines == null) || (visibleViewLines.Count == 0)) return null;

			// If at the beginning, insert previous view line with same y offset as the first visible line
			var previousLine = visibleViewLines[0].PreviousLine;
			if (previousLine != null)
				visibleViewLines.Insert(0, previousLine);

			// If at the end, insert next view line with same y offset as the last visible line
			var nextLine = visibleViewLines[visibleViewLines.Count - 1].NextLine;
			if (nextLine != null)
				visibleViewLines.Add(nextLine);

			var geometry = new PathGeometry();
			geometry.FillRule = FillRule.Nonzero;

			IList<IList<TextBounds>> viewLineBoundsList = new List<IList<TextBounds>>();

			foreach (var viewLine in visibleViewLines) {
				if (textRange.IntersectsWith(viewLine.TextRange)) {
					IList<TextBounds> characterBoundsList = viewLine.GetTextBounds(textRange);
					if (characterBoundsList.Count > 0) {
						if (fillWidth) {
							TextBounds bounds = characterBoundsList[0];
							// A wrapped continuation line starting at x 0 is extended to -1, so
							// the selection reaches the left edge.
							if ((bounds.Left == 0) && (textRange.StartOffset < viewLine.StartOffset)) {
								// Fill in wraparound characters with selection
								bounds = new TextBounds(-1, bounds.Top, bounds.Width + 1, bounds.Height, bounds.FlowDirection);
								characterBoundsList[0] = bounds;
							}

							// When the selection runs past this line, the highlight stretches out
							// to a fixed 1000000px so it fills the full width.
							if (textRange.EndOffset > viewLine.EndOffset) {
								if (characterBoundsList.Count == 1)
									characterBoundsList[0] = new TextBounds(bounds.Left, bounds.Top, 1000000 - bounds.Left, bounds.Height, bounds.FlowDirection);
								else {
									TextBounds lastBounds = viewLine.GetCharacterBounds(viewLine.EndOffset);
									characterBoundsList.Add(new TextBounds(lastBounds.Left, lastBounds.Top, 1000000 - lastBounds.Left, lastBounds.Height, lastBounds.FlowDirection));
								}
							}
						}

						viewLineBoundsList.Add(characterBoundsList);
						foreach (var bounds in characterBoundsList) {
							if (bounds.IsYValid) {
								// Unlike block geometry, the width here can fall to 0, so an empty
								// bounds adds no visible column.
								var rect = new Rect(Math.Round(bounds.Left) + 0.5, Math.Round(bounds.Top) + 0.5, Math.Max(0, Math.Round(bounds.Right) - Math.Round(bounds.Left) - 1), Math.Max(0, Math.Round(bounds.Height - 1)));

								var rectangleGeometry = new RectangleGeometry();
								rectangleGeometry.Rect = rect;
								rectangleGeometry.Freeze();
								geometry.AddGeometry(rectangleGeometry);
							}
						}
					}
				}
			}

			MergeCloseBlocksVertically(geometry, viewLineBoundsList);

			geometry.Freeze();
			return geometry.GetOutlinedPathGeometry();
		}

		/// <summary>
		/// Returns the line <see cref="Geometry"/> for the specified span of text.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> that contains the text.</param>
		/// <param name="textRangeObj">An object that holds a <see cref="TextRange"/>.</param>
		/// <returns>The <see cref="Geometry"/> for the line(s) that intersect the text.</returns>
		internal static Geometry GetIntersectingLineGeometry(IEditorView view, ITextRangeProvider textRangeObj) {
			if (textRangeObj == null) throw new ArgumentNullException("textRangeObj");

			TextRange textRange = textRangeObj.TextRange.NormalizedTextRange;

			var visibleViewLines = new List<IEditorViewLine>(view.VisibleViewLines);
			if ((visibleViewLines == null) || (visibleViewLines.Count == 0)) return null;

			// Track top and bottom
			var top = double.PositiveInfinity;
			var bottom = double.NegativeInfinity;

			foreach (var viewLine in visibleViewLines) {
				// Skip past text range
				if (viewLine.EndOffset < textRange.StartOffset) continue;

				// Skip lines after the end of text range
				if (viewLine.StartOffset - (textRange.IsZeroLength ? 1 : 0) >= textRange.EndOffset) continue;

				// Increment top and bottom
				var bounds = viewLine.Bounds;
				top = Math.Min(top, bounds.Top);
				bottom = Math.Max(bottom, bounds.Bottom);
			}

			// Infinite values mean that no visible line overlapped the range.
			if ((double.IsInfinity(top)) || (double.IsInfinity(bottom))) return null;

			// Build and return overall geometry
			var rectangleGeometry = new RectangleGeometry();
			// The rectangle starts at -1 and is 1000000 wide, so the line highlight covers the
			// entire horizontal extent.
			rectangleGeometry.Rect = new Rect(-1, top + 0.5, 1000000, bottom - top - 1);
			rectangleGeometry.Freeze();
			return rectangleGeometry.GetOutlinedPathGeometry();
		}

		/// <summary>
		/// Merges bounds of blocks together that are close together.
		/// </summary>
		/// <param name="geometry">The <see cref="PathGeometry"/> to add bridge blocks to.</param>
		/// <param name="viewLineBoundsList">The list of <see cref="TextBounds"/> lists, one for each view line, to bridge gaps in.</param>
		private static void MergeCloseBlocksVertically(PathGeometry geometry, IList<IList<TextBounds>> viewLineBoundsList) {
			// Off-screen first and last lines are given real Y values first, so the adjacency test
			// below can match them.
			UpdateFirstViewLineVerticalLocation(viewLineBoundsList);
			UpdateLastViewLineVerticalLocation(viewLineBoundsList);

			if (viewLineBoundsList.Count > 1) {
				for (int i = 1; i < viewLineBoundsList.Count; i++) {
					IList<TextBounds> thisViewLineBoundsList = viewLineBoundsList[i];
					IList<TextBounds> previousViewLineBoundsList = viewLineBoundsList[i - 1];
					if (previousViewLineBoundsList != null) {
						// Only lines that touch vertically get bridged; separated lines stay as
						// distinct shapes.
						if (previousViewLineBoundsList[0].Bottom == thisViewLineBoundsList[0].Top) {
							int thisIndex = 0;
							int previousIndex = 0;
							while ((thisIndex < thisViewLineBoundsList.Count) && (previousIndex < previousViewLineBoundsList.Count)) {
								Rect thisRect = thisViewLineBoundsList[thisIndex].Rect;
								if (thisRect.IntersectsWith(previousViewLineBoundsList[previousIndex].Rect)) {
									Rect mergedRect = CompatibilityHelper.IntersectRect(thisViewLineBoundsList[thisIndex].Rect, previousViewLineBoundsList[previousIndex].Rect);
									// Each bridge overlaps both lines by 1px, which closes the gap
									// left by the -1 height insets.
									mergedRect.Width = Math.Max(0, Math.Round(mergedRect.Right) - Math.Round(mergedRect.Left) - 1);
									mergedRect.Height += 2;
									mergedRect.X = Math.Round(mergedRect.X) + 0.5;
									mergedRect.Y -= 1;

									var rectangleGeometry = new RectangleGeometry();
									rectangleGeometry.Rect = mergedRect;
									rectangleGeometry.Freeze();
									geometry.AddGeometry(rectangleGeometry);
								}

								// A two-pointer walk over both lists, which are assumed ordered by
								// x, advances whichever rect ends first and so pairs every
								// overlapping span.
								if (thisViewLineBoundsList[thisIndex].Right == previousViewLineBoundsList[previousIndex].Right) {
									previousIndex++;
									thisIndex++;
								}
								else if (thisViewLineBoundsList[thisIndex].Right > previousViewLineBoundsList[previousIndex].Right)
									previousIndex++;
								else
									thisIndex++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Updates the start block so that it is aligned well vertically.
		/// </summary>
		/// <param name="viewLineBoundsList">The list of <see cref="TextBounds"/> lists, one for each view line.</param>
		private static void UpdateFirstViewLineVerticalLocation(IList<IList<TextBounds>> viewLineBoundsList) {
			if ((viewLineBoundsList.Count > 0) && (viewLineBoundsList[0].Count > 0)) {
				if (!viewLineBoundsList[0][0].IsYValid) {
					// If at the beginning, the Y should be the Y of the second line matching the height
					IList<TextBounds> firstViewLineBoundsList = viewLineBoundsList[0];
					// The line is removed for good if no Y can be taken from its neighbour, so it
					// is never drawn.
					viewLineBoundsList.RemoveAt(0);
					double y = Double.NaN;
					if ((viewLineBoundsList.Count > 0) && (viewLineBoundsList[0].Count > 0)) {
						if (viewLineBoundsList[0][0].IsYValid)
							y = viewLineBoundsList[0][0].Y - firstViewLineBoundsList[0].Height;
					}
					if (!Double.IsNaN(y)) {
						for (int i = firstViewLineBoundsList.Count - 1; i >= 0; i--) {
							Rect b = firstViewLineBoundsList[i].Rect;
							b.Y = y;
							firstViewLineBoundsList[i] = new TextBounds(b, firstViewLineBoundsList[i].FlowDirection);
						}
						viewLineBoundsList.Insert(0, firstViewLineBoundsList);
					}
				}
			}
		}

		/// <summary>
		/// Updates the end block so that it is aligned well vertically.
		/// </summary>
		/// <param name="viewLineBoundsList">The list of <see cref="TextBounds"/> lists, one for each view line.</param>
		private static void UpdateLastViewLineVerticalLocation(IList<IList<TextBounds>> viewLineBoundsList) {
			if ((viewLineBoundsList.Count > 0) && (viewLineBoundsList[viewLineBoundsList.Count - 1].Count > 0)) {
				if (!viewLineBoundsList[viewLineBoundsList.Count - 1][0].IsYValid) {
					// If at the end, the Y should be the Y of the immediately preceding line matching the height
					IList<TextBounds> lastViewLineBoundsList = viewLineBoundsList[viewLineBoundsList.Count - 1];
					viewLineBoundsList.RemoveAt(viewLineBoundsList.Count - 1);
					double y = Double.NaN;
					if ((viewLineBoundsList.Count > 0) && (viewLineBoundsList[viewLineBoundsList.Count - 1].Count > 0)) {
						if (viewLineBoundsList[viewLineBoundsList.Count - 1][0].IsYValid)
							y = viewLineBoundsList[viewLineBoundsList.Count - 1][0].Bottom;
					}
					if (!Double.IsNaN(y)) {
						for (int i = lastViewLineBoundsList.Count - 1; i >= 0; i--) {
							Rect b = lastViewLineBoundsList[i].Rect;
							b.Y = y;
							lastViewLineBoundsList[i] = new TextBounds(b, lastViewLineBoundsList[i].FlowDirection);
						}
						viewLineBoundsList.Add(lastViewLineBoundsList);
					}
				}
			}
		}

	}

}
