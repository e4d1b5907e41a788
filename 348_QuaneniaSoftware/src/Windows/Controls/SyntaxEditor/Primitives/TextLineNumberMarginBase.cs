using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Compatibility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	// Represents a base class for margins that display line numbers.
	[TemplatePart(Name = PresenterPartName, Type = typeof(CustomDrawElement))]
	[DesignTimeVisible(false)]
	public abstract class TextLineNumberMarginBase : Control {

		/// <summary>
		/// Must match the x:Name of the CustomDrawElement in the control template; without that
		/// part the margin neither sizes nor draws.
		/// </summary>
		private const string PresenterPartName = "PART_Presenter";

		/// <summary>
		/// Last rendering-cache version applied. Theme values are copied only when the cache
		/// reports a different version.
		/// </summary>
		private int assetCacheVersion;
		private CustomDrawElement customDrawElement;
		private ITextView view;

		// Initializes a new instance of the TextLineNumberMarginBase class.
		protected TextLineNumberMarginBase(ITextView view) {
			// Rejects a null view before any event is hooked, so the view field is never null
			// afterwards.
			if (view == null)
				throw new ArgumentNullException("view");

			this.view = view;
			// Both handlers are removed again in OnViewMarginsDestroyed.
			view.MarginsDestroyed += OnViewMarginsDestroyed;
			view.TextAreaLayout += OnViewTextAreaLayout;
		}

		// Checks for an asset cache update.
		private void CheckForAssetCacheUpdate() {
			if (View != null) {
				RenderingCacheData cacheData = View.SyntaxEditor.RenderingCache[View];
				// Brushes and font are re-read only when the version changed, so layout and draw
				// passes don't reset these properties each time.
				if (cacheData.Version != this.assetCacheVersion) {
					this.assetCacheVersion = cacheData.Version;
					Background = cacheData.LineNumberMarginBackground;
					FontFamily = cacheData.LineNumberMarginFontFamily;
					FontSize = cacheData.LineNumberMarginFontSize;
					Foreground = cacheData.LineNumberMarginForeground;
				}
			}
		}

		// Checks for a width change due to a change in the actual text area width.
		internal void CheckForWidthChange() {
			// Skipped while the template part is missing or the margin is hidden or collapsed.
			if ((this.customDrawElement != null) && (Visibility == Visibility.Visible)) {
				// Font values must be current before measuring, or the width is computed from the
				// old font.
				CheckForAssetCacheUpdate();

				// The width fits the widest possible number. For example, 1234 lines gives 4
				// digits, so "0000" is measured.
				int digits = this.view.CurrentSnapshot.Lines.Count.ToString(CultureInfo.CurrentCulture).Length;
				var typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
				var fontSize = FontSize;
				var formattedText = new FormattedText(new string('0', digits), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, this.Foreground, null, TextOptions.GetTextFormattingMode(this));
				// Rounded up to whole pixels, so 27.3 becomes 28.
				var minWidth = Math.Ceiling(formattedText.WidthIncludingTrailingWhitespace);
				// Assigned only on change, so an unchanged width doesn't invalidate layout again.
				if (this.customDrawElement.MinWidth != minWidth)
					this.customDrawElement.MinWidth = minWidth;
			}
		}

		// Occurs when the Presenter custom draws.
		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e) {
			this.RenderMargin(e.DrawingContext);
		}

		// Occurs when the view's margins have been destroyed.
		private void OnViewMarginsDestroyed(object sender, EventArgs e) {
			this.view.MarginsDestroyed -= OnViewMarginsDestroyed;
			this.view.TextAreaLayout -= OnViewTextAreaLayout;
		}

		// Occurs when the view's text area is laid out.
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			if ((this.customDrawElement != null) && (Visibility == Visibility.Visible)) {
				// The width is updated before the redraw, so drawing uses the new minimum width.
				CheckForWidthChange();
				this.customDrawElement.InvalidateVisual();
			}
		}

		// Renders the margin.
		private void RenderMargin(DrawingContext drawingContext) {
			// Theme values are refreshed even when there is nothing to draw.
			CheckForAssetCacheUpdate();

			if (drawingContext == null)
				return;

			Point? offset = null;
			var linePenOffset = Double.NaN;
			var entireView = this.view.VisibleViewLines;
			var typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
			var fontSize = FontSize;
			var textBrush = this.Foreground;

			foreach (var viewLine in entireView) {
				// Only the first row of a wrapped line gets a number. Continuation rows stay
				// blank.
				if (viewLine.WordWrapIndex == 0) {
					var lineNumberPosition = this.view.OffsetToPosition(viewLine.TextRange.StartOffset);
					// Position lines are zero-based, and the margin shows them one-based.
					var lineNumber = (lineNumberPosition.Line + 1).ToString(CultureInfo.CurrentCulture);
					var formattedText = new FormattedText(lineNumber, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, textBrush, null, TextOptions.GetTextFormattingMode(this));

					// The text-area origin and text baseline are computed once per render from the
					// first numbered line, then reused for the rest.
					if (Double.IsNaN(linePenOffset)) {
						offset = this.view.TransformFromTextArea(new Point());
						offset = CompatibilityHelper.TransformToDescendant(this.view.VisualElement, this.customDrawElement).Transform(offset.Value);
						linePenOffset = formattedText.Baseline;
					}

					// Right-aligns each number. For example, a presenter 40 wide and text 14 wide
					// gives x = 26.
					var x = this.customDrawElement.RenderSize.Width - formattedText.WidthIncludingTrailingWhitespace;
					// Puts the number's baseline on the line's baseline. For example, offset 0,
					// top 32, line baseline 12 and text baseline 11 give y = 33.
					var y = offset.Value.Y + viewLine.Bounds.Top + viewLine.Baseline - linePenOffset;
					drawingContext.DrawText(formattedText, new Point(x, y));
				}
			}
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
				// elements drawing through this margin.
				this.customDrawElement.CustomDraw -= OnCustomDraw;
			}

			// Store the presenter instance
			this.customDrawElement = (this.GetTemplateChild(PresenterPartName) as CustomDrawElement);

			// Hook up the new event handlers
			if (this.customDrawElement != null) {
				this.customDrawElement.CustomDraw += OnCustomDraw;
			}
		}

		/// <summary>
		/// Gets the view.
		/// </summary>
		protected ITextView View {
			get {
				return this.view;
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
	}
}
