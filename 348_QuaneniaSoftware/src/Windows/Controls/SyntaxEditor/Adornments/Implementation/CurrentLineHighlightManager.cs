namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation {
	using System;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Shapes;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Manages highlighting of the current line.
	/// </summary>
	internal class CurrentLineHighlightManager : AdornmentManagerBase<IEditorView> {

		/// <summary>
		/// Rendering cache version the current brushes were read from. A different version means
		/// the fill and border must be reloaded.
		/// </summary>
		int brushCacheVersion;
		IAdornment highlightAdornment;
		/// <summary>
		/// IsActive value last applied by UpdateVisibility, so handlers are added or removed only
		/// when activity really changes.
		/// </summary>
		bool lastIsActive;

		/// <summary>
		/// Initializes a new instance of the <see cref="CurrentLineHighlightManager"/> class.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to attach to.</param>
		private CurrentLineHighlightManager(IEditorView view) : base(view, AdornmentLayerDefinitions.Highlight, false) {
			// One highlight element serves the manager's whole lifetime. It is hidden through
			// opacity rather than removed, so it starts at 0 until UpdateVisibility activates it.
			Path highlightElement = new Path();
			// Hit testing is off so mouse input reaches the text beneath the highlight.
			highlightElement.IsHitTestVisible = false;
			highlightElement.SnapsToDevicePixels = true;
			highlightElement.Opacity = 0;
			this.UpdateAppearance(highlightElement);
			// Added at the origin; UpdateGeometry places the rectangle through Data instead of
			// moving the adornment.
			this.highlightAdornment = this.AdornmentLayer.AddAdornment(highlightElement, new Point(0, 0), this);

			// Sets IsActive before any handlers exist. The resulting change runs UpdateVisibility,
			// which wires the selection and size handlers when active.
			this.UpdateIsActive();

			view.SyntaxEditor.ActiveViewChanged += this.OnSyntaxEditorActiveViewChanged;
			view.TextAreaLayout += this.OnViewTextAreaLayout;
		}

		/// <summary>
		/// Checks for updates in the brush cache.
		/// </summary>
		private bool CheckForBrushCacheUpdate() {
			if ((this.View != null) && (this.IsActive)) {
			    // Brushes are reloaded only when the cache version moves, so ordinary layouts skip
			    // the brush work.
			    if (this.View.SyntaxEditor.RenderingCache[this.View].Version != this.brushCacheVersion) {
					Path highlightElement = this.highlightAdornment.VisualElement as Path;
					if (highlightElement != null) {
						this.UpdateAppearance(highlightElement);
						this.UpdateGeometry(false);

						// True tells the layout handler the geometry has already been redrawn.
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Occurs when the active <see cref="IEditorView"/> selection has changed.
		/// </summary>
		/// <param name="sender">The event sender object.</param>
		/// <param name="e">The <see cref="EditorViewSelectionEventArgs"/> that contains the event data.</param>
		private void OnSelectionChanged(object sender, EditorViewSelectionEventArgs e) {
			this.UpdateGeometry(false);
		}

		/// <summary>
		/// Occurs when the SyntaxEditor.ActiveView property value changes.
		/// </summary>
		/// <param name="sender">The event sender object.</param>
		/// <param name="e">The <see cref="EditorViewChangedEventArgs"/> that contains the event data.</param>
		private void OnSyntaxEditorActiveViewChanged(object sender, EditorViewChangedEventArgs e) {
			this.UpdateIsActive();
		}

		/// <summary>
		/// Occurs when the visual element for the view has changed size.
		/// </summary>
		/// <param name="sender">The event sender object.</param>
		/// <param name="e">A <see cref="SizeChangedEventArgs"/> that contains event data.</param>
		private void OnViewSizeChanged(object sender, SizeChangedEventArgs e) {
			// Only a width change with word wrap off redraws here. Forcing makes it run even while
			// the element is hidden.
			if (e.PreviousSize.Height != e.NewSize.Height) {
			}
			else if (e.PreviousSize.Width != e.NewSize.Width) {
				if ((this.View != null) && (this.View.SyntaxEditor != null) && (!this.View.SyntaxEditor.IsWordWrapEnabled))
					this.UpdateGeometry(true);
			}
		}

		/// <summary>
		/// Occurs when the layout of the text area for the <see cref="ITextView"/> has changed.
		/// </summary>
		/// <param name="sender">The event sender object.</param>
		/// <param name="e">A <see cref="TextViewTextAreaLayoutEventArgs"/> that contains event data.</param>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			// A brush update has already redrawn the geometry for this layout.
			if (this.CheckForBrushCacheUpdate())
				return;

			this.UpdateIsActive();
			// When visibility toggled, UpdateVisibility already drew or hid the element. Otherwise
			// the caret line may have moved and needs a redraw.
			if (!this.UpdateVisibility()) {
				this.UpdateGeometry(false);
			}
		}

		/// <summary>
		/// Updates the appearance of the highlight element.
		/// </summary>
		/// <param name="highlightElement">The <see cref="Path"/> containing the highlight.</param>
		private void UpdateAppearance(Path highlightElement) {
			if ((highlightElement != null) && (this.View != null)) {
				RenderingCacheData renderingInfo = this.View.SyntaxEditor.RenderingCache[this.View];
				this.brushCacheVersion = renderingInfo.Version;
				highlightElement.Fill = renderingInfo.CurrentLineBackground;
				highlightElement.Stroke = renderingInfo.CurrentLineBorderBrush;

				// The stroke is 1 only when a border brush exists, so the fill is not inset for an
				// invisible border.
				double thickness = (highlightElement.Stroke != null ? 1 : 0);
				if (highlightElement.StrokeThickness != thickness)
					highlightElement.StrokeThickness = thickness;
			}
		}

		/// <summary>
		/// Updates whether the <see cref="AdornmentManagerBase{TView}"/> can currently render the <see cref="IAdornment"/> on the text view.  If it can't in the current configuration, this specifies whether the adornment should be created at all.
		/// </summary>
		private void UpdateIsActive() {
			// Shown only when the feature is on and this view is the editor's active view, so
			// split views show a single highlight.
			IsActive = this.View.SyntaxEditor.IsCurrentLineHighlightingEnabled && this.View.IsActive;
		}

		/// <summary>
		/// Updates the geometry to render the current line highlighting.
		/// </summary>
		/// <param name="force">if set to <c>true</c> the geometry is forcibly updated.</param>
		private void UpdateGeometry(bool force) {
			Path highlightElement = this.highlightAdornment.VisualElement as Path;

			// Optimization
			if ((highlightElement == null) || ((!force) && (highlightElement.Opacity == 0)))
				return;

			// Get the bounds of the line the caret is on
			IEditorViewLine viewLine = this.View.GetViewLine(this.View.Selection.EndPosition);
			if (viewLine.Visibility != TextViewLineVisibility.Hidden) {
				Rect rectangle = viewLine.Bounds;
				// Width runs from the document's left edge to the viewport's right edge, so the
				// highlight fills the view when scrolled horizontally. For example, FirstVisibleX
				// 200 and viewport width 500 give 700.
				rectangle.Width = this.View.FirstVisibleX + this.View.TextAreaViewportBounds.Width;

				// Insets by half the stroke so the border stays inside the line bounds. For
				// example, a 20-high line at stroke 1 gives a 19-high rect starting 0.5 down.
				// Math.Max keeps the sizes non-negative.
				double halfThickness = highlightElement.StrokeThickness / 2d;
				highlightElement.Data = new RectangleGeometry() {
					Rect = new Rect(rectangle.Left + halfThickness, rectangle.Top + halfThickness, Math.Max(0, rectangle.Width - (2 * halfThickness)), Math.Max(0, rectangle.Height - (2 * halfThickness)))
				};
			}
			else {
				// Line is not currently visible, clear the highlight
				highlightElement.Data = null;
			}
		}

		/// <summary>
		/// Updates the visibility of the highlight element.
		/// </summary>
		/// <returns><c>true</c> if the visibility changed; otherwise, <c>false</c>.</returns>
		private bool UpdateVisibility() {
			if (this.IsActive != this.lastIsActive) {
				this.lastIsActive = this.IsActive;

				Path highlightElement = this.highlightAdornment.VisualElement as Path;
				if (highlightElement != null) {
					// Enable or disable live highlighting
					if (this.IsActive) {
						// Live handlers are attached only while active and detached again when
						// inactive.
						this.View.SelectionChanged += this.OnSelectionChanged;
						this.View.TextAreaLayout += this.OnViewTextAreaLayout;
						if (this.View.VisualElement != null)
							this.View.VisualElement.SizeChanged += this.OnViewSizeChanged;

						this.UpdateAppearance(highlightElement);
						this.UpdateGeometry(true);

						// Opacity 1 is what lets later non-forced UpdateGeometry calls run, so it
						// is set after the forced draw.
						highlightElement.Opacity = 1;
					}
					else {
						this.View.SelectionChanged -= this.OnSelectionChanged;
						this.View.TextAreaLayout -= this.OnViewTextAreaLayout;
						if (this.View.VisualElement != null)
							this.View.VisualElement.SizeChanged -= this.OnViewSizeChanged;

						highlightElement.Opacity = 0;
					}

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Attaches an instance of <see cref="CurrentLineHighlightManager"/> if necessary.
		/// </summary>
		/// <param name="view">The view.</param>
		public static void AttachToView(IEditorView view) {
			// No reference is stored; the view's event subscriptions keep the instance reachable.
			new CurrentLineHighlightManager(view);
		}

		/// <summary>
		/// Called when this instance is closed.
		/// </summary>
		protected override void OnClosed() {
			this.View.SyntaxEditor.ActiveViewChanged -= this.OnSyntaxEditorActiveViewChanged;
			this.View.TextAreaLayout -= this.OnViewTextAreaLayout;

			this.AdornmentLayer.RemoveAdornment(this.highlightAdornment);

			base.OnClosed();
		}

		/// <summary>
		/// Called when the <see cref="IsActive"/> property has changed.
		/// </summary>
		protected override void OnIsActiveChanged() {
			this.UpdateVisibility();
		}
	}
}
