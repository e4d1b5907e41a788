using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>
	/// Identifies a word-wrap glyph margin.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	[TemplatePart(Name = PresenterPartName, Type = typeof(CustomDrawElement))]
	public abstract class TextWordWrapGlyphMarginBase : Control {
		/// <summary>
		/// The template must supply a CustomDrawElement under this name, or nothing is ever drawn.
		/// </summary>
		private const string							PresenterPartName = "PART_Presenter";

		/// <summary>
		/// Starts at zero, so the first render copies the brushes unless the cache version is also
		/// zero.
		/// </summary>
		private int										assetCacheVersion;
		private CustomDrawElement						customDrawElement;
		private ITextView								view;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextWordWrapGlyphMarginBase"/> class.
		/// </summary>
		protected TextWordWrapGlyphMarginBase(ITextView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Set members
			this.view = view;

			// Wire events
			view.MarginsDestroyed += new EventHandler(this.OnViewMarginsDestroyed);
			// These handlers keep the view referencing this margin until MarginsDestroyed removes
			// them.
			view.TextAreaLayout += new EventHandler<TextViewTextAreaLayoutEventArgs>(this.OnViewTextAreaLayout);
		}
			
		/// <summary>
		/// Checks to see if the asset cache version has changed.
		/// </summary>
		private void CheckForAssetCacheUpdate() {

			// Get the asset cache
			if (View != null) {
				// View.SyntaxEditor is dereferenced without a check, so a view with no editor
				// would throw here.
				RenderingCacheData assetData = View.SyntaxEditor.RenderingCache[View];

				// Check to see if there has been full asset invalidation
				if (assetData.Version != assetCacheVersion) {
					// The brushes are assigned only when the version changes, so a local
					// Background or Foreground set on this control lasts until the next full cache
					// invalidation.
					assetCacheVersion = assetData.Version;

					// Force these to be refreshed
					Background = assetData.WordWrapGlyphMarginBackground;
					Foreground = assetData.WordWrapGlyphMarginForeground;
				}
			}
		}

		/// <summary>
		/// Handles the CustomDraw event.
		/// </summary>
		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e) {
			RenderMargin(e.DrawingContext);
		}

		/// <summary>
		/// Occurs when the margins of the main editor's view has been destroyed.
		/// </summary>
		private void OnViewMarginsDestroyed(object sender, EventArgs e) {
			// Removing with a new delegate instance works because delegate equality compares
			// target and method.
			view.MarginsDestroyed -= new EventHandler(this.OnViewMarginsDestroyed);
			view.TextAreaLayout -= new EventHandler<TextViewTextAreaLayoutEventArgs>(this.OnViewTextAreaLayout);
		}

		/// <summary>
		/// Occurs when the text area bounds are invalidated and re-laid out.
		/// </summary>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {

			// Invalidate if visible to give a quick refresh
			if (customDrawElement != null)
				if (Visibility == Visibility.Visible)
					customDrawElement.InvalidateVisual();
		}
			
		/// <summary>
		/// Renders the current appearance of the margin.
		/// </summary>
		/// <param name="drawingContext">The drawing context.</param>
		private void RenderMargin(DrawingContext drawingContext) {
			
			// Update cache if need be
			CheckForAssetCacheUpdate();

			// The cache refresh runs even when there is nothing to draw.
			if (drawingContext == null)
				return;

			// In the 10 x 7 arrow box this hooked stroke is drawn with a pen and not filled.
			string arrow1Geometry = "M 0,0.5 L 7.5,0.5 A 1,1 90 0,1 8.5,1.5 L 8.5,3.5 A 1,1 90 0,1 7.5,4.5 L 4.5,4.5";
			string arrow2Geometry = "M 4.5,4.5 L 4.5,2 L 2,4.5 L 4.5,7 Z";

			// Both geometries are parsed again on every render.
			Geometry arrow1 = Geometry.Parse(arrow1Geometry);
			Geometry arrow2 = Geometry.Parse(arrow2Geometry);
			Brush brush = this.Foreground;

			// Loop though the visible view lines
			foreach (ITextViewLine viewLine in view.VisibleViewLines) {
				// Only soft-wrapped lines get an arrow; the final segment of a wrapped line,
				// ending in a real break, gets none.
				if (!viewLine.HasHardLineBreak) {
					Rect bounds = view.TransformFromTextArea(viewLine.Bounds);
					// Bounds go from text-area space to view space, then into the presenter's
					// space, so y is local to the drawing surface.
					bounds = ((CompatibilityHelper.TransformToDescendant(view.VisualElement, customDrawElement)).TransformBounds(bounds));

					Size arrowSize = new Size(10, 7);
					double x = 0;
					// The integer cast snaps the arrow to whole device units. A line 16 high gives
					// Top + 4 (from 4.5), and one 6 high gives Top + 0 (from -0.5).
					double y = bounds.Top + (int)((bounds.Height - arrowSize.Height) / 2.0);

					// Transform to arrow position
					drawingContext.PushTransform(new TranslateTransform(x, y));

					// Draw arrow
					drawingContext.DrawGeometry(null, new Pen(brush, 1.0), arrow1);
					// The head is filled and unstroked, while the hook above is stroked and
					// unfilled.
					drawingContext.DrawGeometry(brush, null, arrow2);

					// The Pop pairs with the PushTransform, so offsets do not add up across lines.
					drawingContext.Pop();
				}
			}
		}
			
		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal
		/// processes (such as a rebuilding layout pass) call <see cref="System.Windows.Controls.Control.ApplyTemplate"/>.
		/// In simplest terms, this means the method is called just before a UI element displays in an application.
		/// For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate() {
			// The old handler is removed before the part is looked up again, so a reapplied
			// template never leaves the old presenter drawing.
			base.OnApplyTemplate();

			// Unhook events
			if (customDrawElement != null)
				customDrawElement.CustomDraw -= new EventHandler<CustomDrawElementCustomDrawEventArgs>(this.OnCustomDraw);

			// Get the template parts
			customDrawElement = this.GetTemplateChild(PresenterPartName) as CustomDrawElement;

			// Wire events
			if (customDrawElement != null)
				customDrawElement.CustomDraw += new EventHandler<CustomDrawElementCustomDrawEventArgs>(this.OnCustomDraw);
		}

		/// <summary>
		/// Gets the view.
		/// </summary>
		/// <value>The view.</value>
		protected ITextView View {
			// Never null, since the constructor rejects a null view.
			get { return view; }
		}

		/// <summary>
		/// Gets the visual object's hosting <see cref="FrameworkElement"/>.
		/// </summary>
		/// <value>The visual object's hosting <see cref="FrameworkElement"/>.</value>
		public FrameworkElement VisualElement {
			get { return this; }
		}
	}
}
