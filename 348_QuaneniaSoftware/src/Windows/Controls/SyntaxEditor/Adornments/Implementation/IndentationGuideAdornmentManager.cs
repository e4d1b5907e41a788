namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Shapes;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Manages adornments for indentation guides.
	/// </summary>
	internal class IndentationGuideAdornmentManager : AdornmentManagerBase<IEditorView> {
		int brushCacheVersion;
		Brush guideBrush;
		/// <summary>
		/// Limits how many lines beyond the rendered ones are searched for a non-blank neighbour,
		/// bounding the cost over long blank runs.
		/// </summary>
		const int MaxInheritedIndentAmountSearchLineCount = 25;
		/// <summary>
		/// Guide count last drawn on each whitespace-only line. It is used to skip redrawing when
		/// the inherited indent has not changed.
		/// </summary>
		private Dictionary<ITextViewLine, int> whitespaceOnlyViewLineGuideCounts = new Dictionary<ITextViewLine, int>();

		/// <summary>
		/// Initializes a new instance of the <see cref="IndentationGuideAdornmentManager"/> class.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> to attach the adornment manager to.</param>
		IndentationGuideAdornmentManager(IEditorView view) : base(view, AdornmentLayerDefinitions.Guides, false) {
			// IsActive must be set first, because the brush check reads the cache only while
			// active.
			this.UpdateIsActive();
			this.CheckForBrushCacheUpdate();

			view.TextAreaLayout += this.OnViewTextAreaLayout;
		}

		/// <summary>
		/// Adds an indentation guide adornment to the specified view line.
		/// </summary>
		private void AddAdornmentToViewLine(ITextViewLine viewLine, int offset, int virtualSpaces) {
			// Each guide is a 1-pixel-wide rectangle spanning the full line height.
			UIElement guideLine = CreateLine(Math.Round(viewLine.Bounds.Height));

			TextBounds characterBounds = viewLine.GetCharacterBounds(offset);
			Point location = new Point(Math.Round(viewLine.Bounds.Left + characterBounds.Left), Math.Round(viewLine.Bounds.Top));
			// Virtual spaces place guides past the end of a blank line, where no characters exist.
			// For example, 8 spaces at a space width of 7 shift the guide 56 px.
			if ((virtualSpaces > 0) && (this.View != null))
				location.X += Math.Round(virtualSpaces * this.View.SyntaxEditor.SpaceWidth);

			this.AdornmentLayer.AddAdornment(guideLine, location, viewLine);
		}

		/// <summary>
		/// Adds indentation guide adornments to the specified view line.
		/// </summary>
		private int AddAdornmentsToViewLine(ITextViewLine viewLine) {
			ITextSnapshot snapshot = viewLine.SnapshotRange.Snapshot;
			int lineStartOffset = viewLine.StartOffset;
			// Tab size is floored at 1, so the stepping loops below always advance.
			int tabSize = Math.Max(1, snapshot.Document.TabSize);
			int guideCount = 0;

			if (IsViewLineWhitespaceOnly(viewLine)) {
				int inheritedIndentAmount = this.GetInheritedIndentAmount(viewLine);
				// On a blank line, a guide goes at each full tab stop within the inherited indent.
				// For example, indent 10 with tab 4 gives guides at 4 and 8 only.
				if (inheritedIndentAmount > 0) {
					int indentCount = 0;
				while (inheritedIndentAmount > indentCount) {
						indentCount += tabSize;
						if (inheritedIndentAmount >= indentCount) {
							this.AddAdornmentToViewLine(viewLine, lineStartOffset, indentCount);
							guideCount++;
						}
					}
				}
			}
			else {
				// On a non-blank line, a guide goes on each whitespace character that follows a
				// completed tab stop. A tab always completes a stop, and spaces complete one every
				// tabSize. For example, with tab 4, "        x" gets a guide at index 4. Column 0
				// never gets a guide.
				int column = 0;
				bool gotGuideColumn = false;
				for (int index = viewLine.FirstNonWhitespaceCharacterIndex, delta = 0; delta < index; delta++) {
					switch (snapshot[lineStartOffset + delta]) {
						case '\t':
							if (gotGuideColumn) {
								this.AddAdornmentToViewLine(viewLine, lineStartOffset + delta, 0);
								guideCount++;
							}

							column = 0;
							gotGuideColumn = true;
							break;

						case ' ':
							if (gotGuideColumn) {
								this.AddAdornmentToViewLine(viewLine, lineStartOffset + delta, 0);
								guideCount++;
							}

							column = (column + 1) % tabSize;
							gotGuideColumn = (column == 0);
							break;

						default:
							// The first non-whitespace character ends the indent run.
							return guideCount;
					}
				}
			}

			return guideCount;
		}

		/// <summary>
		/// Adds indentation guide adornments to the specified view lines.
		/// </summary>
		private void AddAdornmentsToViewLines(IEnumerable<ITextViewLine> viewLines) {
			foreach (ITextViewLine viewLine in viewLines) {
				int guideCount = this.AddAdornmentsToViewLine(viewLine);
				if (IsViewLineWhitespaceOnly(viewLine)) {
					// Only blank lines keep a cached count, because only their guides depend on
					// neighbouring lines.
					this.whitespaceOnlyViewLineGuideCounts[viewLine] = guideCount;
				} else {
					this.whitespaceOnlyViewLineGuideCounts.Remove(viewLine);
				}
			}
		}

		/// <summary>
		/// Checks for updates in the brush cache.
		/// </summary>
		private bool CheckForBrushCacheUpdate() {
			if ((this.View != null) && (this.IsActive)) {
				RenderingCacheData renderingInfo = this.View.SyntaxEditor.RenderingCache[this.View];
			    if (renderingInfo.Version != this.brushCacheVersion) {
					this.brushCacheVersion = renderingInfo.Version;
					this.guideBrush = renderingInfo.IndentationGuideBackground;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Clears the indentation guides from the rendered adornments.
		/// </summary>
		private void ClearAdornments() {
			if (this.View != null) {
				// Only adornments on currently visible lines are removed; the count cache is
				// cleared in full.
				if (this.View.VisibleViewLines != null) {
					foreach (IEditorViewLine viewLine in this.View.VisibleViewLines)
						this.AdornmentLayer.RemoveAdornments(this.AdornmentLayer.FindAdornments(viewLine));
				}
			}

			if (this.whitespaceOnlyViewLineGuideCounts.Count > 0) {
				this.whitespaceOnlyViewLineGuideCounts.Clear();
			}
		}

		/// <summary>
		/// Creates a new indentation guide line element with the specified height.
		/// </summary>
		/// <param name="height">The height.</param>
		/// <returns>A <see cref="UIElement"/> representing the indentation guide line.</returns>
		private UIElement CreateLine(double height) {
			Rectangle line = new Rectangle();
			line.Width = 1;
			line.Height = height;
			line.Fill = this.guideBrush;
			return line;
		}

		/// <summary>
		/// Determines the indent amount inherited from the view lines surrounding the specified view line.
		/// </summary>
		private int GetInheritedIndentAmount(ITextViewLine viewLine) {
			// Takes the deeper of the two neighbours, so a blank line between a block and a
			// shallower line keeps the block's guides. The result is -1 when neither side has a
			// non-blank line.
			return Math.Max(this.GetInheritedIndentAmountFromPreviousLines(viewLine), this.GetInheritedIndentAmountFromNextLines(viewLine));
		}

		/// <summary>
		/// Determines the indent amount for the previous viewline in the sequence related to the specified view line.
		/// </summary>
		private int GetInheritedIndentAmountFromPreviousLines(ITextViewLine viewLine) {
			// -1 means no non-blank line was found.
			int result = -1;

			ITextView view = this.View;
			if ((view != null) && (view.VisibleViewLines != null)) {
				// Keep moving backward while non-empty lines are encountered
				int viewLineIndex = view.VisibleViewLines.IndexOf(viewLine);
				// IndexOf gives -1 for a line not in the collection, so the loop is skipped and
				// the off-screen search runs.
				while (viewLineIndex > 0) {
					ITextViewLine viewLineToCheck = view.VisibleViewLines[--viewLineIndex];
					if (viewLineToCheck != null) {
						if (!IsViewLineWhitespaceOnly(viewLineToCheck)) {
							result = viewLineToCheck.IndentAmount;
							break;
						}
					}
				}

				// If no result was found, check from the first visible line in the view backward to find lines not in the entirely rendered visible lines collection
				if ((result == -1) && (view.VisibleViewLines.Count > 0)) {
					IEditorViewLine firstVisibleViewLine = view.VisibleViewLines[0] as IEditorViewLine;
					if (firstVisibleViewLine != null) {
						int iterationCount = 0;
						firstVisibleViewLine = firstVisibleViewLine.PreviousLine as IEditorViewLine;
						while (firstVisibleViewLine != null) {
							if (!IsViewLineWhitespaceOnly(firstVisibleViewLine)) {
								result = firstVisibleViewLine.IndentAmount;
								break;
							}

							if (firstVisibleViewLine.IsFirstLine)
								break;

							// Stops after a bounded number of off-screen lines.
							if (iterationCount++ > MaxInheritedIndentAmountSearchLineCount)
								break;

							firstVisibleViewLine = firstVisibleViewLine.PreviousLine as IEditorViewLine;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Determines the indent amount for the next viewline in the sequence related to the specified view line.
		/// </summary>
		private int GetInheritedIndentAmountFromNextLines(ITextViewLine viewLine) {
			int result = -1;

			ITextView view = this.View;
			if ((view != null) && (view.VisibleViewLines != null)) {
				// Keep moving forward while non-empty lines are encountered
				int viewLineIndex = view.VisibleViewLines.IndexOf(viewLine);
				while (viewLineIndex < (view.VisibleViewLines.Count - 1)) {
					ITextViewLine viewLineToCheck = view.VisibleViewLines[++viewLineIndex];
					if (viewLineToCheck != null) {
						if (!IsViewLineWhitespaceOnly(viewLineToCheck)) {
							result = viewLineToCheck.IndentAmount;
							break;
						}
					}
				}

				// If no result was found, check from the last visible line in the view forward to find lines not in the entirely rendered visible lines collection
				if ((result == -1) && (view.VisibleViewLines.Count > 0)) {
					IEditorViewLine lastVisibleViewLine = view.VisibleViewLines[view.VisibleViewLines.Count - 1] as IEditorViewLine;
					if (lastVisibleViewLine != null) {
						int iterationCount = 0;
						lastVisibleViewLine = lastVisibleViewLine.NextLine as IEditorViewLine;
						while (lastVisibleViewLine != null) {
							if (!IsViewLineWhitespaceOnly(lastVisibleViewLine)) {
								result = lastVisibleViewLine.IndentAmount;
								break;
							}

							if (lastVisibleViewLine.IsLastLine)
								break;

							if (iterationCount++ > MaxInheritedIndentAmountSearchLineCount)
								break;

							lastVisibleViewLine = lastVisibleViewLine.NextLine as IEditorViewLine;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Determines whether the specified view line contains only whitespace.
		/// </summary>
		/// <param name="viewLine">The <see cref="ITextViewLine"/> to examine.</param>
		private static bool IsViewLineWhitespaceOnly(ITextViewLine viewLine) {
			// True for empty lines as well as lines of only spaces or tabs.
			return (viewLine.FirstNonWhitespaceCharacterIndex >= viewLine.CharacterCount);
		}

		/// <summary>
		/// Occurs when the layout of the text area for the <see cref="ITextView"/> has changed.
		/// </summary>
		/// <param name="sender">The event sender object.</param>
		/// <param name="e">A <see cref="TextViewTextAreaLayoutEventArgs"/> that contains event data.</param>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			// Remove adornments for removed lines
			foreach (ITextViewLine viewLine in e.RemovedViewLines) {
				// Find and remove adornments on those view lines
				this.AdornmentLayer.RemoveAdornments(this.AdornmentLayer.FindAdornments(viewLine));
				// Drops the cached count so a removed line object does not linger in the map.
				this.whitespaceOnlyViewLineGuideCounts.Remove(viewLine);
			}

			this.UpdateIsActive();
			// A brush change forces a full rebuild, because existing guide rectangles hold the old
			// brush.
			bool isFullUpdate = this.CheckForBrushCacheUpdate();

			if ((this.View != null) && (this.IsActive)) {
				// Clear complete adornments if needed
				if (isFullUpdate) {
					this.ClearAdornments();

					if (this.View.VisibleViewLines != null) {
						this.AddAdornmentsToViewLines(this.View.VisibleViewLines);
					}
				}
				else {
					// Translate existing adornments as needed
					foreach (ITextViewLine viewLine in e.TranslatedViewLines) {
						// Translated lines only move vertically, so their guides keep their x
						// positions.
						foreach (IAdornment adornment in this.AdornmentLayer.FindAdornments(viewLine))
							adornment.Translate(0, viewLine.TranslationY);
					}

					this.AddAdornmentsToViewLines(e.AddedOrUpdatedViewLines);

					// Update inherited indent amounts for whitespace-only lines in the view
					if (this.View.VisibleViewLines != null) {
						foreach (IEditorViewLine viewLine in this.View.VisibleViewLines) {
							// Blank lines untouched by this layout can still need new guides when
							// an edit changed their neighbours' indent.
							if (IsViewLineWhitespaceOnly(viewLine) && !e.AddedOrUpdatedViewLines.Contains(viewLine)) {
								this.UpdateInheritedIndentAmount(viewLine);
							}
						}
					}
				}
			}
			else {
				// Clear all indentation guide adornments
				this.ClearAdornments();
			}
		}

		/// <summary>
		/// Updates indentation guides for a line based on its inherited indent amount.
		/// </summary>
		private void UpdateInheritedIndentAmount(ITextViewLine viewLine) {
			// Converted to tab stops so it can be compared with the stored guide count. For
			// example, inherited 8 with tab 4 gives 2.
			int inheritedIndentAmount = this.GetInheritedIndentAmount(viewLine) / Math.Max(1, this.View.SyntaxEditor.Document.TabSize);
			int lastInheritedIndentAmount = 0;
			// A missing entry leaves the previous value at 0.
			this.whitespaceOnlyViewLineGuideCounts.TryGetValue(viewLine, out lastInheritedIndentAmount);

			if ((inheritedIndentAmount != lastInheritedIndentAmount)) {
				this.AdornmentLayer.RemoveAdornments(this.AdornmentLayer.FindAdornments(viewLine));
				this.whitespaceOnlyViewLineGuideCounts[viewLine] = this.AddAdornmentsToViewLine(viewLine);
			}
		}

		/// <summary>
		/// Updates whether the <see cref="AdornmentManagerBase{TView}"/> can currently render the <see cref="IAdornment"/> on the text view.  If it can't in the current configuration, this specifies whether the adornment should be created at all.
		/// </summary>
		private void UpdateIsActive() {
			IsActive = this.View.SyntaxEditor.AreIndentationGuidesVisible;
		}

		/// <summary>
		/// Attaches an instance of <see cref="IndentationGuideAdornmentManager"/> if necessary.
		/// </summary>
		/// <param name="view">The view.</param>
		public static void AttachToView(IEditorView view) {
			new IndentationGuideAdornmentManager(view);
		}

		/// <summary>
		/// Called when this instance is closed.
		/// </summary>
		protected override void OnClosed() {
			this.View.TextAreaLayout -= this.OnViewTextAreaLayout;

			this.whitespaceOnlyViewLineGuideCounts.Clear();

			base.OnClosed();
		}
	}
}
