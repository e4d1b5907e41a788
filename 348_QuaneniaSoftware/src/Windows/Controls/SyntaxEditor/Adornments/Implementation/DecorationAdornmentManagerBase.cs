namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation {
	using System;
	using System.Collections.Generic;
	using QuaneniaSoftware.Compatibility;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Tagging;

	/// <summary>
	/// Represents a base implementation for adornment managers supporting decoration tags.
	/// </summary>
	/// <typeparam name="TView">The type of view the adornment manager operates on.</typeparam>
	/// <typeparam name="TTag">The type of tag the adornment renders.</typeparam>
	public abstract class DecorationAdornmentManagerBase<TView, TTag> : AdornmentManagerBase<TView> where TView : ITextView where TTag : ITag {
		/// <summary>
		/// Owned by this manager and disposed in OnClosed.
		/// </summary>
		private ITagAggregator<TTag> tagAggregator;

		/// <summary>
		/// Creates a visual element to represent a specific <see cref="TTag"/> and adds it as an adornment to the editor.
		/// </summary>
		/// <param name="viewLine">The <see cref="ITextViewLine"/> to which the adornment should be added.</param>
		/// <param name="tagRange">The <see cref="TagSnapshotRange{TTag}"/> containing a tag that should be added.</param>
		/// <param name="bounds">The <see cref="TextBounds"/> that identify the location of the adornment.</param>
		protected abstract void AddAdornment(ITextViewLine viewLine, TagSnapshotRange<TTag> tagRange, TextBounds bounds);

		/// <summary>
		/// Initializes a new instance of the <see cref="DecorationAdornmentManagerBase{TView,TTag}"/> class.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> to attach to.</param>
		/// <param name="layerDefinition">The <see cref="AdornmentLayerDefinition"/> indicating the layer on which adornments will be rendered.</param>
		protected DecorationAdornmentManagerBase(TView view, AdornmentLayerDefinition layerDefinition) : this(view, layerDefinition, true) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DecorationAdornmentManagerBase{TView,TTag}"/> class.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> to attach to.</param>
		/// <param name="layerDefinition">The <see cref="AdornmentLayerDefinition"/> indicating the layer on which adornments will be rendered.</param>
		/// <param name="isForLanguage">The <see cref="AdornmentManagerBase{TView}"/> is being used for language purposes.</param>
		protected DecorationAdornmentManagerBase(TView view, AdornmentLayerDefinition layerDefinition, bool isForLanguage) : base(view, layerDefinition, isForLanguage) {
			// TagsChanged is handled through the editor's dispatcher, so it may be raised off the
			// UI thread.
			this.tagAggregator = view.CreateTagAggregator<TTag>();
			this.tagAggregator.TagsChanged += this.OnTagAggregatorTagsChanged;
			view.TextAreaLayout += this.OnViewTextAreaLayout;
		}

		/// <summary>
		/// Creates and adds a visual element to represent decoration tags to the adornment layer.
		/// </summary>
		/// <param name="viewLine">The <see cref="ITextViewLine"/> to which the adornment should be added.</param>
		private void AddAdornmentsToViewLine(ITextViewLine viewLine) {
			// Get all visible decoration tags in the view line, including the line terminator
			IEnumerable<TagSnapshotRange<TTag>> tagRanges = this.tagAggregator.GetTags(new TextSnapshotRange[] { viewLine.SnapshotRangeIncludingLineTerminator });
			if (tagRanges != null) {
				foreach (TagSnapshotRange<TTag> tagRange in tagRanges) {
					// Support arrow tags at end of line
					TextRange intersection = TextRange.Intersect(viewLine.TextRangeIncludingLineTerminator, tagRange.SnapshotRange.TextRange);

					// Ensure adornment is not collapsed
					if (!intersection.IsZeroLength) {
					if (this.View != null) {
						if (this.View.CollapsedRegionManager != null) {
							NormalizedTextSnapshotRangeCollection collapsedRegions = this.View.CollapsedRegionManager.GetCollapsedRanges(tagRange.SnapshotRange);
							if (collapsedRegions != null) {
								bool isCollapsed = false;
								foreach (TextSnapshotRange collapsedRegion in collapsedRegions) {
									if (collapsedRegion.Contains(tagRange.SnapshotRange))
										isCollapsed = true;
								}
								if (isCollapsed)
									continue;
							}
						}
					}
					}
					else {
						// A zero-length tag is drawn only when it starts at the end of the line
						// and at the end of the document, and its bounds resolve to exactly one
						// rectangle.
						if (!intersection.IsDeleted) {
							if (tagRange.SnapshotRange.StartOffset == viewLine.EndOffset) {
								if (tagRange.SnapshotRange.StartOffset == tagRange.SnapshotRange.Snapshot.Length) {
									IList<TextBounds> boundsList = viewLine.GetTextBounds(intersection);
									if (boundsList.Count == 1) {
										this.AddAdornment(viewLine, tagRange, boundsList[0]);
									}
								}
							}
						}

						continue;
					}

					// Get the bounds
					IList<TextBounds> textBounds = viewLine.GetTextBounds(intersection);
					if (textBounds != null) {
						foreach (TextBounds bounds in textBounds) {
							this.AddAdornment(viewLine, tagRange, bounds);
						}
					}
				} // foreach tag
			} // if tagRanges != null
		}

		/// <summary>
		/// Occurs when the tags in the text buffer changed.
		/// </summary>
		/// <param name="sender">The event sender object.</param>
		/// <param name="e">The <see cref="TagsChangedEventArgs"/> that contains the event data.</param>
		private void OnTagAggregatorTagsChanged(object sender, TagsChangedEventArgs e) {
			// Runs the update on the editor's thread, where WPF elements must be created and
			// changed.
			CompatibilityHelper.CheckAccessAndBeginInvoke<object>(this.View.SyntaxEditor, new Action<object>((o) => {
				TextRange changedTextRange;

				// Check if the event is for a snapshot from another text document
				if (e.SnapshotRange.Snapshot.Document == this.View.CurrentSnapshot.Document) {
					// Translate the range to the current snapshot
					TextSnapshotRange range = e.SnapshotRange;
					range = range.TranslateTo(this.View.CurrentSnapshot);
					changedTextRange = range.TextRange;
				}
				else
					changedTextRange = this.View.CurrentSnapshot.SnapshotRange;

				this.ProcessTagsChanged(changedTextRange);
			}), null);
		}

		/// <summary>
		/// Occurs when the layout of the text area for the <see cref="ITextView"/> has changed.
		/// </summary>
		/// <param name="sender">The event sender object.</param>
		/// <param name="e">A <see cref="TextViewTextAreaLayoutEventArgs"/> that contains event data.</param>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			// Add adornments for added or updated lines
			foreach (ITextViewLine viewLine in e.AddedOrUpdatedViewLines) {
				this.AddAdornmentsToViewLine(viewLine);
			}

			// Translate existing adornments as needed
			foreach (ITextViewLine viewLine in e.TranslatedViewLines) {
				foreach (IAdornment adornment in this.AdornmentLayer.FindAdornments(viewLine))
					adornment.Translate(0, viewLine.TranslationY);
			}

			// Remove adornments for removed lines
			foreach (ITextViewLine viewLine in e.RemovedViewLines) {
				// Find and remove adornments on those view lines
				this.AdornmentLayer.RemoveAdornments(this.AdornmentLayer.FindAdornments(viewLine));
			}
		}

		
		/// <summary>
		///  Checks whether there has been a text change in the visible area of the view.
		/// </summary>
		/// <param name="viewLine">The visible view line to be checked.</param>
		/// <param name="changedTextRange">The text range changed in the view.</param>
		/// <returns>true if the viewline has changed and false otherwise.</returns>
		private bool IfAChangeIntersects(ITextViewLine viewLine, TextRange changedTextRange)
		{
			//The change is on this viewline. Include the line terminator.
			if (viewLine.TextRangeIncludingLineTerminator.OverlapsWith(changedTextRange) || //The viewline is intersected by the changed range; or
				(viewLine.StartOffset == changedTextRange.EndOffset  && viewLine.TextRange.IsZeroLength && viewLine.IsLastLine)) //The cursor is at the end of last line, appending new text zone will mean to update adornments to the last line.
			{
				// The second condition covers an empty last line that starts where the change
				// ends. A zero-length range does not overlap, so that line would otherwise be
				// missed.
				return true;
			}
			return false;
		}


		/// <summary>
		/// Updates the view lines overlapping with the changed text range.
		/// </summary>
		/// <param name="changedTextRange">The snapshot range which was changed.</param>
		private void ProcessTagsChanged(TextRange changedTextRange)
		{
			// Only lines touched by the change are rebuilt; all other adornments are kept.
			foreach (ITextViewLine viewLine in this.View.VisibleViewLines)
			{
				if (IfAChangeIntersects(viewLine, changedTextRange))
				{
					// Find existing adornments and remove them for the line.
					this.AdornmentLayer.RemoveAdornments(this.AdornmentLayer.FindAdornments(viewLine));
					
					// Find visible tags of the current view line and add them as adornments.
					AddAdornmentsToViewLine(viewLine);
				}
			}
		}


		/// <summary>
		/// Called when this instance is closed.
		/// </summary>
		protected override void OnClosed() {
			// Clean up event-related resources
			this.tagAggregator.TagsChanged -= this.OnTagAggregatorTagsChanged;
			this.View.TextAreaLayout -= this.OnViewTextAreaLayout;
			// Handlers are removed before disposal, so no callback reaches a disposed aggregator.
			this.tagAggregator.Dispose();

			// Call base event handler
			base.OnClosed();
		}
	}
}
