using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using System;
using System.Windows;
using System.Windows.Shapes;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Manages the caret in the <see cref="ISyntaxEditor"/> control.
	/// </summary>
	internal class EditorViewCaret : AdornmentManagerBase<IEditorView> {

		/// <summary>
		/// Holds the rendering cache version last applied, so the caret brush is reassigned only
		/// when the cache version changes.
		/// </summary>
		private int assetCacheVersion;
		private IAdornment caretAdornment;
		private TextPosition position;

		/// <summary>
		/// Initializes a new instance of the EditorViewCaret class.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> that owns the caret.</param>
		public EditorViewCaret(IEditorView view) : base(view, AdornmentLayerDefinitions.Caret) {
			// Initialize the caret (which has to be top-level to not clip visually)
			var rectangle = new Rectangle();
			// The caret starts fully transparent, and IsCaretVisible later turns it on by raising
			// the opacity.
			rectangle.SnapsToDevicePixels = true;
			rectangle.IsHitTestVisible = false;
			rectangle.Opacity = 0;

			// The single caret visual is created once here, then moved and resized in place on
			// every layout.
			this.caretAdornment = this.AdornmentLayer.AddAdornment(rectangle, new Point(0, 0), this);

			// Listen to events on the view
			view.TextAreaLayout += OnViewTextAreaLayout;

		}

		/// <summary>
		/// Updates with the latest cached rendering assets if necessary.
		/// </summary>
		private void CheckForAssetCacheUpdate() {
			if (this.View != null) {
				RenderingCacheData data = this.View.SyntaxEditor.RenderingCache[this.View];
				// The caret brush is reassigned only when the rendering cache reports a new
				// version.
				if (data.Version != this.assetCacheVersion) {
					this.assetCacheVersion = data.Version;
					((Rectangle)this.caretAdornment.VisualElement).Fill = data.CaretBrush;
				}
			}
		}

		/// <summary>
		/// Returns the caret X/Y location and width/height at the specified position.
		/// </summary>
		/// <returns>The caret bounds at the specified position.</returns>
		private Rect GetCaretBounds() {
			TextBounds characterBounds = this.View.GetCharacterBounds(this.position);
			if (!characterBounds.IsYValid)
				return Rect.Empty;

			ICaret caret = this.View.SyntaxEditor.Caret;
			// Both the style and the width follow overwrite mode, so toggling that mode alone
			// changes the caret shape.
			CaretStyle caretStyle = (this.View.SyntaxEditor.IsOverwriteModeActive ? caret.OverwriteStyle : caret.InsertStyle);
			double caretWidth = (this.View.SyntaxEditor.IsOverwriteModeActive ? caret.OverwriteWidth : caret.InsertWidth);

			// If the caret style is vertical and one character back is of a different flow direction, then use that one instead
			if ((caretStyle == CaretStyle.Vertical) && (!this.View.IsVirtualCharacter(this.position)) && (this.position.Character > 0)) {
				TextBounds previousCharacterBounds = this.View.GetCharacterBounds(new TextPosition(this.position.Line, this.position.Character - 1));
				if ((previousCharacterBounds.IsYValid) && (characterBounds.FlowDirection != previousCharacterBounds.FlowDirection))
					characterBounds = new TextBounds(previousCharacterBounds.Rect, characterBounds.FlowDirection);
			}

			// Localize and snap to pixel metrics
			Rect caretRect = characterBounds.Rect;
			if (caretRect.IsEmpty)
				return Rect.Empty;
			// Only the horizontal metrics are rounded. For example, X 10.6 and width 7.3 become 11
			// and 7.
			caretRect.X = Math.Round(caretRect.X);
			caretRect.Width = Math.Round(caretRect.Width);

			switch (caretStyle) {
				case CaretStyle.HorizontalUnderline:
					// The underline sits inside the character box, with caretWidth as its
					// thickness measured up from the bottom.
					return new Rect(caretRect.X, caretRect.Bottom - caretWidth, caretRect.Width, caretWidth);

				case CaretStyle.Block:
					return caretRect;

				default:
					// In right-to-left text, the bar is drawn against the right edge of the
					// character instead of the left.
					if (characterBounds.IsLeftToRight) return new Rect(caretRect.X, caretRect.Y, caretWidth, caretRect.Height);
					return new Rect(caretRect.Right - caretWidth, caretRect.Y, caretWidth, caretRect.Height);

			}
		}

		/// <summary>
		/// Gets or sets whether the caret is visible.
		/// </summary>
		/// <value>Whether the caret is visible.</value>
		internal bool IsCaretVisible {
			get { return this.caretAdornment.VisualElement.Opacity > 0; }
			// Overwrite mode shows the caret at half opacity, because the block style covers the
			// character beneath it.
			set { this.caretAdornment.VisualElement.Opacity = (value) ? (this.View.SyntaxEditor.IsOverwriteModeActive ? 0.5 : 1) : 0; }
		}

		/// <summary>
		/// Called when the View.TextAreaLayout event fires.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">An EventArgs that contains event data.</param>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			// The brush is refreshed before repositioning, so a layout pass applies both new
			// assets and new geometry.
			this.CheckForAssetCacheUpdate();
			this.SetCaretPosition(this.position);
		}

		/// <summary>
		/// Sets the location of the <see cref="ISyntaxEditor"/> caret to the new text position.
		/// </summary>
		/// <param name="newPosition">The new text position of the caret.</param>
		internal void SetCaretPosition(TextPosition newPosition) {
			this.position = newPosition;
			Rect caretBounds = this.GetCaretBounds();
			Rectangle r = (Rectangle)this.caretAdornment.VisualElement;
			// With no valid bounds, the width is collapsed to 0 to hide the caret, and the old
			// location is left as it was.
			if (caretBounds.IsEmpty) {
				r.Width = 0;
			}
			else {
				this.caretAdornment.Location = new Point(caretBounds.Left, caretBounds.Top);
				r.Width = caretBounds.Width;
				r.Height = caretBounds.Height;
			}
		}

		/// <summary>Called when the view is being closed.</summary>
		protected override void OnClosed() {
			// The handler is removed before the adornment, so a late layout event cannot touch a
			// visual that is already removed.
			this.View.TextAreaLayout -= this.OnViewTextAreaLayout;
			this.AdornmentLayer.RemoveAdornment(this.caretAdornment);
			base.OnClosed();
		}

	}

}
