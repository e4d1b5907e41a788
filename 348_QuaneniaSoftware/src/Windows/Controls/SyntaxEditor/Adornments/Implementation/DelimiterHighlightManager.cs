namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Shapes;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Manages adornments for delimiter highlights.
	/// </summary>
	internal class DelimiterHighlightManager : DecorationAdornmentManagerBase<IEditorView, IDelimiterHighlightTag> {

		/// <summary>
		/// Initializes a new instance of the <see cref="DelimiterHighlightManager"/> class.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to attach to.</param>
		public DelimiterHighlightManager(IEditorView view) : base(view, AdornmentLayerDefinitions.Highlight, false) {
		}

		/// <summary>
		/// Creates a visual element to represent a specific <see cref="QuaneniaSoftware.Text.Tagging.ITag"/> and adds it as an adornment to the editor.
		/// </summary>
		/// <param name="viewLine">The <see cref="ITextViewLine"/> to which the adornment should be added.</param>
		/// <param name="tagRange">The <see cref="TagSnapshotRange{TTag}"/> containing a match tag that should be added.</param>
		/// <param name="bounds">The <see cref="TextBounds"/> that identify the location of the adornment.</param>
		protected override void AddAdornment(ITextViewLine viewLine, TagSnapshotRange<IDelimiterHighlightTag> tagRange, TextBounds bounds) {
			if ((this.View != null) && (tagRange != null)) {
				// Create and configure the element
				Rectangle rectangle = new Rectangle();
				// Rounded to whole pixels so the marker edges line up with device pixels.
				rectangle.Width = Math.Round(bounds.Width);
				rectangle.Height = Math.Round(bounds.Height);
				rectangle.Fill = this.View.SyntaxEditor.RenderingCache[this.View].DelimiterMatchingBackground;

				// Set the underlying Tag
				rectangle.Tag = tagRange.Tag;

				// Z-index 1 draws the marker above adornments left at the default z-index in the
				// same layer.
				Panel.SetZIndex(rectangle, 1);

				// Add the rectangle
				Point point = new Point(Math.Round(bounds.Left), Math.Round(bounds.Top));
				// Default tracking keeps the tracked range from growing when text is typed at either
				// edge of the delimiter.
				this.AdornmentLayer.AddAdornment(rectangle, point, viewLine, tagRange.SnapshotRange, TextRangeTrackingModes.Default);
			}
		}

		/// <summary>
		/// Attaches an instance of <see cref="DelimiterHighlightManager"/> if necessary.
		/// </summary>
		/// <param name="view">The view.</param>
		public static void AttachToView(IEditorView view) {
			// No reference is stored; the base class subscriptions keep the instance reachable.
			new DelimiterHighlightManager(view);
		}

		/// <summary>
		/// Called when this instance is closed.
		/// </summary>
		protected override void OnClosed() {
			// Remove any rendered adornments related to off-screen tags
			this.AdornmentLayer.RemoveAdornments(this.AdornmentLayer.FindAdornments(delegate(IAdornment adornment) {
				// Matches on the element's Tag type, so adornments on any line are removed, not
				// only those on visible lines.
				FrameworkElement element = adornment.VisualElement as FrameworkElement;
				if (element != null) {
					return (element.Tag is IDelimiterHighlightTag);
				}
				return false;
			}));

			base.OnClosed();
		}
	}
}
