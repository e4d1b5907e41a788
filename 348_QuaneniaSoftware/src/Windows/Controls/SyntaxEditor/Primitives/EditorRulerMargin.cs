using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	// Represents an editor view margin that displays a column ruler.
	[TemplatePart(Name = PresenterPartName, Type = typeof(CustomDrawElement)), DesignTimeVisible(false),]
	public class EditorRulerMargin : Control, IEditorViewMargin {

		/// <summary>
		/// Must match the x:Name of the CustomDrawElement in the control template; without that
		/// part nothing is drawn.
		/// </summary>
		private const string PresenterPartName = "PART_Presenter";

		/// <summary>
		/// Last rendering-cache version applied. Brushes are copied only when the cache reports a
		/// different version.
		/// </summary>
		private int assetCacheVersion;
		private CustomDrawElement customDrawElement;
		/// <summary>
		/// Horizontal scroll offset in pixels, captured at each text area layout.
		/// </summary>
		private double firstVisibleX;
		private IEditorView view;

		#region Static Members

		// Initializes the type.
		/// <summary>
		/// Called before the first instance of this type is constructed.
		/// </summary>
		static EditorRulerMargin() {
			Control.IsTabStopProperty.OverrideMetadata(typeof(EditorRulerMargin), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorRulerMargin), new FrameworkPropertyMetadata(typeof(EditorRulerMargin)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(EditorRulerMargin), new FrameworkPropertyMetadata(false));
		}

		#endregion

		#region Fields

		/// <summary>
		/// Tick spacing used only until the first text area layout supplies the editor's character
		/// width.
		/// </summary>
		private double characterWidth = 12;
		/// <summary>
		/// Stays empty until the first layout; OnCustomDraw draws nothing while it is empty.
		/// </summary>
		private Rect viewportBounds = Rect.Empty;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorRulerMargin" /> class.
		/// </summary>
		/// <param name="view">The view content.
		/// </param>
		public EditorRulerMargin(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");

			this.view = view;

			// Visibility follows the editor's IsRulerMarginVisible one way; false maps to
			// Collapsed.
			BindingOperations.SetBinding(this, UIElement.VisibilityProperty, CompatibilityHelper.CreateBinding(view.SyntaxEditor, "IsRulerMarginVisible", BindingMode.OneWay, new BooleanToVisibilityConverter()));

			// Both handlers are removed again in OnViewMarginsDestroyed.
			view.MarginsDestroyed += OnViewMarginsDestroyed;
			view.TextAreaLayout += OnViewTextAreaLayout;
		}

		#endregion

		#region IKeyedObject Members

		/// <summary>
		/// Gets the key for the object.
		/// </summary>
		string IKeyedObject.Key {
			get {
				return "Ruler";
			}
		}

		#endregion

		#region IOrderable Members

		/// <summary>
		/// Gets an enumeration of <see cref="T:QuaneniaSoftware.Text.Utility.Ordering" /> objects that indicate the ordering rules relative
		/// to other <see cref="T:QuaneniaSoftware.Text.Utility.IOrderable" /> items in the same order grouping.
		/// </summary>
		/// <value>
		/// An enumeration of <see cref="T:QuaneniaSoftware.Text.Utility.Ordering" /> objects that indicate the ordering rules
		/// relative to other <see cref="T:QuaneniaSoftware.Text.Utility.IOrderable" /> items in the same order grouping.
		/// </value>
		/// <remarks>
		/// <p>This member overrides
		/// <see cref="P:QuaneniaSoftware.Text.Utility.IOrderable.Orderings">IOrderable.Orderings</see>.
		/// </p>
		/// </remarks>
		public virtual IEnumerable<Ordering> Orderings {
			get {
				return null;
			}
		}

		#endregion

		#region IEditorViewMargin Members

		/// <summary>
		/// Gets the placement of the margin.
		/// </summary>
		/// <value>The placement of the margin.
		/// The default value is <see cref="F:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.EditorViewMarginPlacement.ScrollableTop" />.
		/// </value>
		public virtual EditorViewMarginPlacement Placement {
			get {
				return EditorViewMarginPlacement.ScrollableTop;
			}
		}

		/// <summary>
		/// Gets the <see cref="T:System.Windows.FrameworkElement" /> that represents the visual element that displays the
		/// <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.ITextViewMargin" />.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Windows.FrameworkElement" /> that represents the visual element that displays the
		/// <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.ITextViewMargin" />.
		/// </returns>
		public FrameworkElement VisualElement {
			get {
				return this;
			}
		}

		#endregion

		#region Methods

		// Checks for an asset cache update.
		private void CheckForAssetCacheUpdate() {
			if (view != null) {
				RenderingCacheData cacheData = view.SyntaxEditor.RenderingCache[view];
				if (cacheData.Version != this.assetCacheVersion) {
					this.assetCacheVersion = cacheData.Version;
					// Only the brushes come from the cache. The label font comes from this
					// control's own font properties.
					Background = cacheData.RulerMarginBackground;
					Foreground = cacheData.RulerMarginForeground;
				}
			}
		}

		// Draws text whether or not the FlowDirection is RightToLeft.
		private static void DrawText(DrawingContext drawingContext, FlowDirection flowDirection, FormattedText text, Point point) {
			// Setup a mirroring transform if the FlowDirection is RightToLeft
			ScaleTransform scaleTransform = (flowDirection == FlowDirection.RightToLeft ? new ScaleTransform(-1, 1) : null);

			// Invert the coordinate if the text is RightToLeft as well (otherwise it will draw off screen)
			if (text.FlowDirection == FlowDirection.RightToLeft)
				point.X = -point.X;

			// Only setup the push/pop transform if it is needed
			if (scaleTransform != null)
				drawingContext.PushTransform(scaleTransform);

			// Draw the text
			drawingContext.DrawText(text, point);

			// Only setup the push/pop transform if it is needed
			if (scaleTransform != null)
				drawingContext.Pop();
		}

		// Occurs when the Presenter custom draws.
		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e) {
			this.CheckForAssetCacheUpdate();

			// Nothing is known about the text area before its first layout.
			if (this.viewportBounds.IsEmpty)
				return;

			// Ticks are placed relative to the text area's left edge, which can differ from this
			// margin's left edge.
			var left = this.viewportBounds.Left;

			// Draw ticks
			var tick = 0;
			// Starts one scroll offset to the left so ticks stay on column boundaries. With
			// firstVisibleX 30 and width 12, x runs -30, -18, -6, 6, so the first tick drawn is
			// column 3 at x = 6. The bound subtracts left because left is added when drawing.
			for (var x = -this.firstVisibleX; x < this.RenderSize.Width - left; x += this.characterWidth) {
				// Each tick runs from tickSize down to the bottom, so a smaller value gives a
				// longer tick. Plain columns start at 12.
				var tickSize = 12;
				// Columns scrolled past the left edge only advance the counter.
				if (x >= 0) {
					// Every tenth column gets the longest tick and a column-number label.
					if ((tick % 10) == 0) {
						tickSize = 3;
						var text = new FormattedText(tick.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture, this.FlowDirection, new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch), this.FontSize, this.Foreground, null, TextOptions.GetTextFormattingMode(this));
						// The label sits 2 pixels right of its tick and 1 pixel below the top.
						DrawText(e.DrawingContext, this.FlowDirection, text, new Point(x + 2 + left, 1));
					}
					else if ((tick % 5) == 0) {
						// Every fifth column gets a medium tick.
						tickSize = 8;
					}
					// The half-pixel offset centers the 1-pixel pen on a device pixel, so the line
					// isn't blurred across two.
					e.DrawingContext.DrawLine(new Pen(this.BorderBrush, 1), new Point(x + 0.5 + left, tickSize), new Point(x + 0.5 + left, this.RenderSize.Height));
				}
				// Counts every step, including skipped ones, so the labels show absolute column
				// numbers.
				tick++;
			}
		}

		// Occurs when the view's margins have been destroyed.
		private void OnViewMarginsDestroyed(object sender, EventArgs e) {
			this.view.MarginsDestroyed -= OnViewMarginsDestroyed;
			this.view.TextAreaLayout -= OnViewTextAreaLayout;
		}

		// Occurs when the view's text area is laid out.
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			// These values are cached here because OnCustomDraw reads only these fields.
			this.characterWidth = this.view.SyntaxEditor.CharacterWidth;
			this.firstVisibleX = this.view.FirstVisibleX;
			// Maps the viewport bounds from the view's coordinates into this margin's coordinates.
			this.viewportBounds = view.VisualElement.TransformToDescendant(this).TransformBounds(this.view.TextAreaViewportBounds);

			// The fields update even while hidden, but a redraw is requested only while the
			// presenter exists and the margin is visible.
			if ((this.customDrawElement != null) && (Visibility == Visibility.Visible))
				this.customDrawElement.InvalidateVisual();
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding
		/// layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is
		/// called just before a UI element displays in an application. This member overrides
		/// <see cref="M:System.Windows.Controls.Control.OnApplyTemplate" />.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			// Unhook old event handlers
			if (this.customDrawElement != null) {
				// Detaches from the previous presenter, so a re-applied template doesn't leave two
				// elements drawing for this margin.
				this.customDrawElement.CustomDraw -= OnCustomDraw;
			}

			// Store the presenter instance
			this.customDrawElement = (this.GetTemplateChild(PresenterPartName) as CustomDrawElement);

			// Hook up the new event handlers
			if (this.customDrawElement != null) {
				this.customDrawElement.CustomDraw += OnCustomDraw;
			}
		}

		#endregion
	}
}
