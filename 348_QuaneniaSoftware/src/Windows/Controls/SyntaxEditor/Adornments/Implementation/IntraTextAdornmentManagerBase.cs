namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation {
	using QuaneniaSoftware.Text.Tagging;

	/// <summary>
	/// Represents a base implementation for adornment managers supporting intra-text tags.
	/// </summary>
	/// <typeparam name="TView">The type of view the adornment manager operates on.</typeparam>
	/// <typeparam name="TTag">The type of intra-text tag the adornment renders.</typeparam>
	public abstract class IntraTextAdornmentManagerBase<TView, TTag> : AdornmentManagerBase<TView> where TView : ITextView where TTag : IIntraTextSpacerTag {

		/// <summary>
		/// Creates a visual element to represent a specific <see cref="TTag"/> and adds it as an adornment to the editor.
		/// </summary>
		/// <param name="viewLine">The <see cref="ITextViewLine"/> to which the adornment should be added.</param>
		/// <param name="tagRange">The <see cref="TagSnapshotRange{TTag}"/> containing two special intra-text tags that should be added.</param>
		/// <param name="bounds">The <see cref="TextBounds"/> that identify the location of the adornment.</param>
		protected abstract void AddAdornment(ITextViewLine viewLine, TagSnapshotRange<TTag> tagRange, TextBounds bounds);

		/// <summary>
		/// Initializes a new instance of the <see cref="IntraTextAdornmentManagerBase{TView,TTag}"/> class.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> to attach to.</param>
		/// <param name="layerDefinition">The <see cref="AdornmentLayerDefinition"/> indicating the layer on which adornments will be rendered.</param>
		protected IntraTextAdornmentManagerBase(TView view, AdornmentLayerDefinition layerDefinition) : this(view, layerDefinition, true) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IntraTextAdornmentManagerBase{TView,TTag}"/> class.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> to attach to.</param>
		/// <param name="layerDefinition">The <see cref="AdornmentLayerDefinition"/> indicating the layer on which adornments will be rendered.</param>
		/// <param name="isForLanguage">The <see cref="AdornmentManagerBase{TView}"/> is being used for language purposes.</param>
		protected IntraTextAdornmentManagerBase(TView view, AdornmentLayerDefinition layerDefinition, bool isForLanguage) : base(view, layerDefinition, isForLanguage) {
			// Unsubscribed in OnClosed.
			view.TextAreaLayout += this.OnViewTextAreaLayout;
		}

		/// <summary>
		/// Occurs when the layout of the text area for the <see cref="ITextView"/> has changed.
		/// </summary>
		/// <param name="sender">The event sender object.</param>
		/// <param name="e">A <see cref="TextViewTextAreaLayoutEventArgs"/> that contains event data.</param>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			// Remove intra-text adornments for removed lines
			foreach (ITextViewLine viewLine in e.RemovedViewLines) {
				// Adornments are found by the spacer tag's key, not by line, so only each spacer's
				// own adornment is affected.
				foreach (TagSnapshotRange<TTag> tagRange in viewLine.GetIntraTextSpacerTags<TTag>()) {
					if (tagRange.Tag != null) {
						if (tagRange.Tag.Key != null)
							this.AdornmentLayer.RemoveAdornments(this.AdornmentLayer.FindAdornments(tagRange.Tag.Key));
					}
				}
			}

			// Translate intra-text adornments for translated lines
			foreach (ITextViewLine viewLine in e.TranslatedViewLines) {
				// Spacer adornments follow their line's vertical shift.
				foreach (TagSnapshotRange<TTag> tagRange in viewLine.GetIntraTextSpacerTags<TTag>()) {
					if (tagRange.Tag != null) {
						if (tagRange.Tag.Key != null) {
							foreach (IAdornment adornment in this.AdornmentLayer.FindAdornments(tagRange.Tag.Key))
								adornment.Translate(0, viewLine.TranslationY);
						}
					}
				}
			}

			// Add adornments for added or updated lines
			foreach (ITextViewLine viewLine in e.AddedOrUpdatedViewLines) {
				foreach (TagSnapshotRange<TTag> tagRange in viewLine.GetIntraTextSpacerTags<TTag>()) {
					if (tagRange.Tag != null) {
						if (tagRange.Tag.Key != null) {
							// Empty bounds mean the spacer has no rendered location on this line,
							// so nothing is added.
							TextBounds bounds = viewLine.GetIntraTextSpacerBounds(tagRange.Tag.Key);
							if (!bounds.IsEmpty)
								this.AddAdornment(viewLine, tagRange, bounds);
						}
					}
				}
			}
		}

		/// <summary>
		/// Called when this instance is closed.
		/// </summary>
		protected override void OnClosed() {
			// Clean up event handlers
			this.View.TextAreaLayout -= this.OnViewTextAreaLayout;

			// Call base event handler
			base.OnClosed();
		}
	}
}
