using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{

	/// <summary>
	/// Represents the margin area showing marks that are outlined for collapsing.
	/// </summary>
	[DesignTimeVisible(false)]
	[TemplatePart(Name = PresenterPartName, Type = typeof(CustomDrawElement))]
	public class EditorOutliningMargin : Control, IEditorViewMargin
	{
		private int assetCacheVersion = 0;

		/// <summary>
		/// Identifies the <b>CollapsibleRegionBackgroundBrush</b> dependency property.
		/// </summary>
		public static readonly DependencyProperty CollapsibleRegionBackgroundBrushProperty = DependencyProperty.Register("CollapsibleRegionBackgroundBrush", typeof(Brush), typeof(EditorOutliningMargin),
			new FrameworkPropertyMetadata(CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(0x80, 0xed, 0xef, 0xf5))));

		/// <summary>
		/// Identifies the <b>CollapsibleRegionForegroundBrush</b> dependency property.
		/// </summary>
		public static readonly DependencyProperty CollapsibleRegionForegroundBrushProperty = DependencyProperty.Register("CollapsibleRegionForegroundBrush", typeof(Brush), typeof(EditorOutliningMargin),
			new FrameworkPropertyMetadata(CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(0x80, 0xd7, 0xdd, 0xe8))));

		/// <summary>
		/// Identifies the <b>SquareBackgroundBrush</b> dependency property.
		/// </summary>
		public static readonly DependencyProperty SquareBackgroundBrushProperty = DependencyProperty.Register("SquareBackgroundBrush", typeof(Brush), typeof(EditorOutliningMargin),
			new FrameworkPropertyMetadata(CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(0xff, 0xe2, 0xe2, 0xe2))));

		/// <summary>
		/// Identifies the <b>SquareForegroundBrush</b> dependency property.
		/// </summary>
		public static readonly DependencyProperty SquareForegroundBrushProperty = DependencyProperty.Register("SquareForegroundBrush", typeof(Brush), typeof(EditorOutliningMargin),
			new FrameworkPropertyMetadata(CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(0xff, 0x55, 0x55, 0x55))));

		/// <summary>
		/// Identifies the <b>VerticalRuleBrush</b> dependency property.
		/// </summary>
		public static readonly DependencyProperty VerticalRuleBrushProperty = DependencyProperty.Register("VerticalRuleBrush", typeof(Brush), typeof(EditorOutliningMargin),
			new FrameworkPropertyMetadata(CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(0xff, 0xa5, 0xa5, 0xa5))));

		/// <summary>
		/// Identifies the PART_Presenter template part.
		/// </summary>
		private const string PresenterPartName = "PART_Presenter";

		private DateTime lastMouseDownDateTime = DateTime.Now;
		private CustomDrawElement customDrawElement = null;
		private Path highlightElement = null;
		private TextSnapshotRange? highlightSnapshotRange = null;
		private IEditorView view = null;

		/// <summary>
		/// Initializes the <see cref="EditorOutliningMargin"/> class.
		/// </summary>
		static EditorOutliningMargin()
		{
			// Override default values
			IsTabStopProperty.OverrideMetadata(typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(typeof(EditorOutliningMargin)));
			FocusableProperty.OverrideMetadata(typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorOutliningMargin"/> class.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> that is the parent of this <b>EditorOutliningMargin</b>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is <see langword="null"/>.</exception>
		public EditorOutliningMargin(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			this.view = view;

			// Bind visibility property to editor's value
			BindingOperations.SetBinding(this, UIElement.VisibilityProperty,
				CompatibilityHelper.CreateBinding(view.SyntaxEditor, "IsOutliningMarginVisible", BindingMode.OneWay, new System.Windows.Controls.BooleanToVisibilityConverter()));

			// The highlight is a separate adornment drawn over the text area. This margin only
			// fills the strip beside it.
			highlightElement = new Path();
			highlightElement.SnapsToDevicePixels = true;
			highlightElement.StrokeThickness = 1;

			// Add highlight adornment
			IAdornmentLayer adornmentLayer = this.view.GetAdornmentLayer(AdornmentLayerDefinitions.Highlight);
			// Without a highlight layer the path is never shown, but its geometry is still
			// maintained.
			if (adornmentLayer != null)
				adornmentLayer.AddAdornment(highlightElement, new Point(0, 0), this, null);

			// Subscribe to host events
			view.MarginsDestroyed += new EventHandler(OnViewMarginsDestroyed);
			view.TextAreaLayout += new EventHandler<TextViewTextAreaLayoutEventArgs>(OnViewTextAreaLayout);
		}

		/// <summary>
		/// Gets the unique key identifying the object.
		/// </summary>
		/// <value>
		/// A <see cref="string"/> representing the unique key identifying the object.
		/// </value>
		string IKeyedObject.Key => "Outlining";

		private void CheckForAssetCacheUpdate()
		{
			if (view != null)
			{
				RenderingCacheData assetCache = view.SyntaxEditor.RenderingCache[view];
				// The version check means Background is reassigned only when the rendering cache
				// changes, not on every repaint.
				if (assetCache.Version != this.assetCacheVersion)
				{
					this.assetCacheVersion = assetCache.Version;
					// The margin background always follows the editor's rendering cache,
					// overriding any locally set Background at the next version change.
					this.Background = assetCache.OutliningMarginBackground;
				}
			}
		}

		/// <summary>
		/// Returns the outlining node that should be highlighted for the given view line.
		/// </summary>
		/// <param name="viewLine">The <b>IEditorViewLine</b> to analyze.</param>
		/// <returns>The outlining node to highlight; or a <see langword="null"/> reference.</returns>
		private IOutliningNode GetHighlightNode(IEditorViewLine viewLine)
		{
			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager == null)
				return null;

			IEnumerable<IOutliningNode> nodeEnum = outliningManager.GetStartingNodes(new TextSnapshotRange(view.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
			if (nodeEnum == null)
				return null;

			IOutliningNode bestNode = null;
			// The last non-null starting node in enumeration order wins. Any collapsed starting
			// node suppresses the highlight entirely, so a folded line is never highlighted.
			foreach (IOutliningNode node in nodeEnum)
			{
				if (node != null)
				{
					if (node.IsCollapsed)
						return null;
					bestNode = node;
				}
			}

			// The fallback applies only when no node starts here but the line still has outlining
			// state. It takes the node containing the line start, then walks up past collapsed
			// nodes and the root, because the root is never highlighted.
			if ((bestNode == null) && (outliningManager.RootNode != null) && (outliningManager.GetOutliningState(new TextSnapshotRange(view.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator)) != OutliningState.None))
			{
				bestNode = outliningManager.RootNode.FindNodeRecursive(viewLine.StartOffset);
				while ((bestNode != null) && ((bestNode.IsCollapsed) || (bestNode.IsRoot)))
					bestNode = bestNode.ParentNode;
			}

			return bestNode;
		}

		/// <summary>
		/// Gets or sets the <see cref="TextSnapshotRange"/> for which the margin should have an active highlight.
		/// </summary>
		/// <value>An <see cref="TextSnapshotRange"/> for which to have an active highlight.</value>
		/// <remarks>
		/// A <see langword="null"/> value indicates that there is no highlight range.
		/// </remarks>
		private TextSnapshotRange? HighlightSnapshotRange
		{
			get { return this.highlightSnapshotRange; }
			set
			{
				// Repaint and geometry rebuild happen only on a real change, since mouse moves
				// call this setter repeatedly with the same range.
				if (this.highlightSnapshotRange != value)
				{
					this.highlightSnapshotRange = value;
					if (customDrawElement != null)
						customDrawElement.InvalidateVisual();
					UpdateGeometry();
				}
			}
		}

		/// <summary>
		/// Called when an event occurs for this editor view margin to be custom drawn.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="CustomDrawElementCustomDrawEventArgs"/> that contains the event data.</param>
		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e) 
		{
			RenderMargin(e.DrawingContext);
		}

		/// <summary>
		/// Called when margins for the parent view are destroyed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		/// <remarks>
		/// This is used to unsubscribe from the parent view's events.
		/// </remarks>
		private void OnViewMarginsDestroyed(object sender, EventArgs e)
		{
			// Unsubscribe to host events
			view.MarginsDestroyed -= new EventHandler(OnViewMarginsDestroyed);
			view.TextAreaLayout -= new EventHandler<TextViewTextAreaLayoutEventArgs>(OnViewTextAreaLayout);
		}

		/// <summary>
		/// Occurs when the layout of the text area of a view has been updated.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="TextViewTextAreaLayoutEventArgs"/> that contains the event data.</param>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e)
		{
			if ((customDrawElement != null) && (this.Visibility == Visibility.Visible))
			{
				// The text can move under a stationary mouse when scrolling or editing, so the
				// hovered line is hit-tested again here.
				if (IsMouseOver)
				{
					IHitTestResult hitTestResult = view.SyntaxEditor.HitTest(Mouse.GetPosition(view.SyntaxEditor));
					UpdateHighlightSnapshotRange(hitTestResult);
				}

				customDrawElement.InvalidateVisual();
			}
			else
			{
				// A hidden margin, or one without a template, keeps no highlight, so the highlight
				// adornment disappears too.
				HighlightSnapshotRange = null;
			}

			// Geometry is rebuilt after every layout because line positions in the view may have
			// shifted even when the range is unchanged.
			UpdateGeometry();
		}

		/// <summary>
		/// Attempts to render this margin into the given <see cref="DrawingContext"/>.
		/// </summary>
		/// <param name="drawingContext">The <see cref="DrawingContext"/> to render into.</param>
		private void RenderMargin(DrawingContext drawingContext)
		{
			// Runs before the null check so the background still syncs on every render request.
			CheckForAssetCacheUpdate();

			if (drawingContext == null)
				return;

			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager == null)
				return;

			IHighlightingStyleRegistry highlightingStyleRegistry = view.HighlightingStyleRegistry;

			IHighlightingStyle collapsibleRegionHighlightingStyle = (highlightingStyleRegistry != null ? highlightingStyleRegistry[DisplayItemClassificationTypes.CollapsibleRegion] : null);
			IHighlightingStyle outliningMarginSquareStyle = (highlightingStyleRegistry != null ? highlightingStyleRegistry[DisplayItemClassificationTypes.OutliningMarginSquare] : null);
			IHighlightingStyle outliningMarginVerticalRuleStyle = (highlightingStyleRegistry != null ? highlightingStyleRegistry[DisplayItemClassificationTypes.OutliningMarginVerticalRule] : null);

			// An editor highlighting style, when present, overrides the margin's own dependency
			// property brushes.
			Brush collapsibleRegionBackgroundBrush = (collapsibleRegionHighlightingStyle != null ? collapsibleRegionHighlightingStyle.Background : this.CollapsibleRegionBackgroundBrush);
			Brush collapsibleRegionForegroundBrush = (collapsibleRegionHighlightingStyle != null ? collapsibleRegionHighlightingStyle.Foreground : this.CollapsibleRegionForegroundBrush);
			Brush squareBackgroundBrush = (outliningMarginSquareStyle != null ? outliningMarginSquareStyle.Background : this.SquareBackgroundBrush);
			Pen squarePen = new Pen((outliningMarginSquareStyle != null ? outliningMarginSquareStyle.Foreground : this.SquareForegroundBrush), 1);
			Pen verticalRulePen = new Pen((outliningMarginVerticalRuleStyle != null ? outliningMarginVerticalRuleStyle.Foreground : this.VerticalRuleBrush), 1);

			// The adornment brushes are refreshed from the current style on each render, so style
			// changes reach the highlight on the next paint.
			highlightElement.Stroke = collapsibleRegionForegroundBrush;
			highlightElement.Fill = collapsibleRegionBackgroundBrush;

			// Loop through all view lines
			foreach (ITextViewLine viewLine in view.VisibleViewLines)
			{
				OutliningState node = outliningManager.GetOutliningState(new TextSnapshotRange(view.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
				if (node != OutliningState.None)
				{
					bool hasExpandedNodeStart = ((node & OutliningState.HasExpandedNodeStart) == OutliningState.HasExpandedNodeStart);
					bool hasCollapsedNode = ((node & OutliningState.HasCollapsedNode) == OutliningState.HasCollapsedNode);
					bool hasExpandedNodeEnd = ((node & OutliningState.HasExpandedNodeEnd) == OutliningState.HasExpandedNodeEnd);
					bool isTopLevel = ((node & OutliningState.IsTopLevel) == OutliningState.IsTopLevel);
					bool isOpen = ((node & OutliningState.IsOpen) == OutliningState.IsOpen);

					bool isHighlighted = false;
					if (HighlightSnapshotRange != null)
					{
						TextRange highlightedRange = HighlightSnapshotRange.Value.TextRange;
						if (highlightedRange.OverlapsWith(viewLine.TextRange))
							isHighlighted = true;
					}

					// Line bounds are converted from text area coordinates to view coordinates,
					// then into the presenter's space, so Y matches the drawing surface.
					Rect bounds = view.TransformFromTextArea(viewLine.Bounds);
					bounds = CompatibilityHelper.TransformToDescendant(view.VisualElement, this.customDrawElement).TransformBounds(bounds);

					double renderWidth = this.customDrawElement.RenderSize.Width;
					// Square side is the margin width less 2, capped by the line height, never
					// below 5, then made odd so the box has a centre pixel for the plus/minus
					// strokes. For example, renderWidth 12 and line height 16 give min(10, 16) =
					// 10, which becomes 9 after the odd adjustment.
					int squareWidth = Math.Max(5, (int)Math.Min(renderWidth - 2, bounds.Height));
					if (squareWidth % 2 == 0)
						squareWidth--;
					// The square is vertically centred in the line, rounding down. For example,
					// height 16 and side 9 give floor(3.5) = 3, so the square's top is bounds.Y +
					// 3. It is drawn at x = 1, leaving a one-pixel left edge.
					Rect squareBounds = new Rect(1, bounds.Y + Math.Floor((bounds.Height - squareWidth) / 2), squareWidth, squareWidth);
					// Clamped so a line partly scrolled above the margin never places the square
					// at a negative Y.
					if (squareBounds.Y < 0)
						squareBounds.Y = 0;

					// Highlight full range
					if (isHighlighted && (bounds.Height > 0))
					{
						if (hasExpandedNodeStart || hasCollapsedNode)
						{
							// Fill runs above and below the square only when the gap is at least 2
							// pixels, which keeps a one-pixel clear border around the box.
							if (squareBounds.Top - bounds.Top >= 2)
								drawingContext.DrawRectangle(collapsibleRegionForegroundBrush, null, new Rect(0, bounds.Y, renderWidth, squareBounds.Y - 1 - bounds.Y));
							if (bounds.Bottom - squareBounds.Bottom >= 2)
								drawingContext.DrawRectangle(collapsibleRegionForegroundBrush, null, new Rect(0, squareBounds.Bottom + 1, renderWidth, bounds.Bottom - (squareBounds.Bottom + 1)));
						}
						else
							drawingContext.DrawRectangle(collapsibleRegionForegroundBrush, null, new Rect(0, bounds.Y, renderWidth, bounds.Height));
					}

					// Draw region marker
					if (hasExpandedNodeStart || hasCollapsedNode)
					{
						// The half-pixel offset and 1-pixel reduction put the 1-pixel pen on pixel
						// centres, so the outline stays crisp inside squareBounds. Only collapsed
						// boxes are filled.
						drawingContext.DrawRectangle((hasCollapsedNode ? squareBackgroundBrush : null), verticalRulePen, new Rect(squareBounds.X + 0.5, squareBounds.Y + 0.5, squareBounds.Width - 1, squareBounds.Height - 1));

						// At the minimum size of 5 there is no room inside the box for the
						// plus/minus strokes, so they are skipped.
						if (squareWidth > 5)
						{
							// Draw horizontal line
							drawingContext.DrawLine(squarePen, new Point(squareBounds.X + 2, squareBounds.Y + squareBounds.Height / 2), new Point(squareBounds.Right - 2, squareBounds.Y + squareBounds.Height / 2));

							// Draw vertical line
							if (hasCollapsedNode)
								drawingContext.DrawLine(squarePen, new Point(squareBounds.X + squareBounds.Width / 2, squareBounds.Y + 2), new Point(squareBounds.X + squareBounds.Width / 2, squareBounds.Bottom - 2));
						}

						// Draw vertical line from top
						if ((!isTopLevel) && (squareBounds.Top - bounds.Top >= 2))
							drawingContext.DrawLine(verticalRulePen, new Point(squareBounds.X + squareBounds.Width / 2, bounds.Y), new Point(squareBounds.X + squareBounds.Width / 2, squareBounds.Y - 1));

						// Draw vertical line to bottom
						if ((hasExpandedNodeEnd || isOpen) && (bounds.Bottom - squareBounds.Bottom >= 2))
							drawingContext.DrawLine(verticalRulePen, new Point(squareBounds.X + squareBounds.Width / 2, squareBounds.Bottom + 1), new Point(squareBounds.X + squareBounds.Width / 2, bounds.Bottom));
					}
					else if (!isTopLevel)
					{
						// Draw vertical line along full height
						drawingContext.DrawLine(verticalRulePen, new Point(squareBounds.X + squareBounds.Width / 2, bounds.Top), new Point(squareBounds.X + squareBounds.Width / 2, bounds.Bottom));
					}

					// Draw horizontal line at bottom
					if ((hasExpandedNodeEnd) && (renderWidth >= 3))
						drawingContext.DrawLine(verticalRulePen, new Point(squareBounds.X + squareBounds.Width / 2 - 0.5, bounds.Bottom - 0.5), new Point(renderWidth - 1, bounds.Bottom - 0.5));
				}
			}
		}

		/// <summary>
		/// Updates the geometry of the highlight element based on the edit markers.
		/// </summary>
		private void UpdateGeometry()
		{
			// Geometry covers the view lines that intersect the node's range, drawn in the
			// highlight layer.
			if (this.HighlightSnapshotRange != null)
				highlightElement.Data = SpanGeometryBuilder.GetIntersectingLineGeometry(view, this.HighlightSnapshotRange.Value.TextRange);
			else
				highlightElement.Data = null;
		}

		/// <summary>
		/// Updates the <see cref="HighlightSnapshotRange"/>.
		/// </summary>
		/// <param name="hitTestResult">The <see cref="IHitTestResult"/> indicating the mouse's position.</param>
		private void UpdateHighlightSnapshotRange(IHitTestResult hitTestResult)
		{
			if (hitTestResult == null)
				return;

			IEditorViewLine viewLine = hitTestResult.ViewLine;
			if (viewLine == null)
				return;

			if ((view != null) && (view.SyntaxEditor != null))
			{
				// When highlighting is disabled the current range is left as it is rather than
				// cleared.
				if (!view.SyntaxEditor.IsCollapsibleRegionHighlightingEnabled)
					return;
			}

			IOutliningNode highlightNode = this.GetHighlightNode(viewLine);
			TextSnapshotRange? highlightSnapshotRange = null;
			if (highlightNode != null)
				highlightSnapshotRange = highlightNode.SnapshotRange;
			// A line with no highlight node clears the range through the setter, which also
			// removes the adornment geometry.
			this.HighlightSnapshotRange = highlightSnapshotRange;
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of collapsible regions.
		/// </summary>
		/// <value>A <see cref="Brush"/>.</value>
		/// <remarks>
		/// Use the <see cref="IEditorView.HighlightingStyleRegistry"/> property to access the
		/// <see cref="HighlightingStyle"/> for the <see cref="DisplayItemClassificationTypes.CollapsibleRegion"/> classification type.
		/// </remarks>
		public Brush CollapsibleRegionBackgroundBrush
		{
			get	{ return (Brush)GetValue(CollapsibleRegionBackgroundBrushProperty); }
			set { SetValue(CollapsibleRegionBackgroundBrushProperty, value); }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of collapsible regions.
		/// </summary>
		/// <value>A <see cref="Brush"/>.</value>
		/// <remarks>
		/// Use the <see cref="IEditorView.HighlightingStyleRegistry"/> property to access the
		/// <see cref="HighlightingStyle"/> for the <see cref="DisplayItemClassificationTypes.CollapsibleRegion"/> classification type.
		/// </remarks>
		public Brush CollapsibleRegionForegroundBrush
		{
			get	{ return (Brush)GetValue(CollapsibleRegionForegroundBrushProperty); }
			set { SetValue(CollapsibleRegionForegroundBrushProperty, value); }
		}

		/// <summary>
		/// Is called whenever application of a <see cref="System.Windows.Controls.ControlTemplate"/> to this <see cref="System.Windows.Controls.Control"/> has completed.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Detach event handlers
			if (customDrawElement != null)
				customDrawElement.CustomDraw -= new EventHandler<CustomDrawElementCustomDrawEventArgs>(OnCustomDraw);

			// Get template parts
			this.customDrawElement = this.GetTemplateChild(PresenterPartName) as CustomDrawElement;

			// Attach event handlers
			if (customDrawElement != null)
				customDrawElement.CustomDraw += new EventHandler<CustomDrawElementCustomDrawEventArgs>(OnCustomDraw);
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="Mouse.MouseLeaveEvent"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeave(MouseEventArgs e)
		{
			base.OnMouseLeave(e);
			// Leaving the margin always clears the highlight, because OnMouseMove only updates it
			// while the mouse is over the margin.
			this.HighlightSnapshotRange = null;
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="Mouse.MouseDownEvent"/> attached event reaches an element in its route that is derived from this class.
		/// </summary>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			base.OnMouseLeftButtonDown(e);

			if (!e.Handled)
			{
				// Measured against the previous recorded mouse-down before that time is
				// overwritten below. A click that toggles a box returns early and never records
				// its time, so it cannot start a double-click.
				bool isDoubleClick = DateTime.Now.Subtract(lastMouseDownDateTime).TotalMilliseconds < CompatibilityHelper.MouseDoubleClickTime;

				IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
				if (outliningManager == null)
					return;

				IHitTestResult hitTestResult = view.SyntaxEditor.HitTest(e.GetPosition(view.SyntaxEditor));
				if (hitTestResult == null)
					return;

				IEditorViewLine viewLine = hitTestResult.ViewLine;
				if (viewLine == null)
					return;

				// Calculate square bounds
				Rect bounds = view.TransformFromTextArea(viewLine.Bounds);
				bounds = CompatibilityHelper.TransformToDescendant(view.VisualElement, this.customDrawElement).TransformBounds(bounds);

				double renderWidth = this.customDrawElement.RenderSize.Width;
				// Same sizing as in RenderMargin, so the clickable square matches the drawn one in
				// size and vertical position. The X origin here is 0 rather than the 1 used for
				// drawing.
				int squareWidth = Math.Max(5, (int)Math.Min(renderWidth - 2, bounds.Height));
				if (squareWidth % 2 == 0)
					squareWidth--;
				// Centred as in RenderMargin. For example, height 16 and side 9 put the top at
				// bounds.Y + 3.
				Rect squareBounds = new Rect(0, bounds.Y + Math.Floor((bounds.Height - squareWidth) / 2), squareWidth, squareWidth);
				if (squareBounds.Y < 0)
					squareBounds.Y = 0;

				Point position = e.GetPosition(this.customDrawElement);
				IEnumerable<IOutliningNode> nodeEnum = outliningManager.GetStartingNodes(new TextSnapshotRange(view.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
				if ((squareBounds.Contains(position)) && (nodeEnum != null))
				{
					bool isToggled = false;
					bool isTopLevel = true;
					TextRange lastToggledNodeRange = TextRange.Deleted;
					// Expands every collapsed node starting on this line. It stops once a node
					// lies inside the range just expanded, leaving that inner node collapsed.
					foreach (IOutliningNode node in nodeEnum)
					{
						if ((node != null) && (node.IsCollapsed))
						{
							TextRange nodeRange = node.SnapshotRange.TextRange;

							// Check if last node has the same range
							if ((!lastToggledNodeRange.IsDeleted) && (lastToggledNodeRange.Contains(nodeRange)))
								break;

							lastToggledNodeRange = nodeRange;

							node.IsCollapsed = false;
							isTopLevel = false;
							isToggled = true;
						}
					}

					// Start collapsing the outer-most node
					if (isTopLevel)
					{
						foreach (IOutliningNode node in nodeEnum)
						{
							if ((node != null) && (!node.IsCollapsed))
							{
								node.IsCollapsed = true;
								isToggled = true;
								break;
							}
						}
					}

					// A box toggle consumes the click. The line-level double-click collapse below
					// applies only to clicks outside a box, or to boxes where nothing changed.
					if (isToggled)
						return;
				}

				lastMouseDownDateTime = DateTime.Now;
				if (isDoubleClick)
				{
					// Double-click anywhere on the line collapses the same node that hover
					// highlighting would show.
					IOutliningNode highlightNode = this.GetHighlightNode(viewLine);
					if (highlightNode != null)
						highlightNode.IsCollapsed = true;
				}
			}
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="Mouse.MouseMoveEvent"/> attached event reaches an element in its route that is derived from this class.
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> that contains the event data. This event data reports details about the mouse event.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			base.OnMouseMove(e);

			if ((!e.Handled) && (this.IsMouseOver))
			{
				IHitTestResult hitTestResult = view.SyntaxEditor.HitTest(e.GetPosition(view.SyntaxEditor));
				UpdateHighlightSnapshotRange(hitTestResult);
			}
		}

		/// <summary>
		/// Gets the ordering of the margin.
		/// </summary>
		/// <value>A collection of <see cref="Ordering"/> objects; or <see langword="null"/> if no constraints exist.</value>
		public virtual IEnumerable<Ordering> Orderings
		{
			// Returning null means this margin declares no ordering constraints relative to other
			// margins.
			get { return null; }
		}

		/// <summary>
		/// Gets the placement of the margin.
		/// </summary>
		/// <value>An <see cref="EditorViewMarginPlacement"/> value indicating the placement of the margin.</value>
		public virtual EditorViewMarginPlacement Placement
		{
			get { return EditorViewMarginPlacement.ScrollableLeft; }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the background of small square elements.
		/// </summary>
		/// <value>A <see cref="Brush"/>.</value>
		/// <remarks>
		/// Use the <see cref="IEditorView.HighlightingStyleRegistry"/> property to access the
		/// <see cref="HighlightingStyle"/> for the <see cref="DisplayItemClassificationTypes.OutliningMarginSquare"/> classification type.
		/// </remarks>
		public Brush SquareBackgroundBrush
		{
			get	{ return (Brush)GetValue(SquareBackgroundBrushProperty); }
			set { SetValue(SquareBackgroundBrushProperty, value); }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint the foreground of small square elements.
		/// </summary>
		/// <value>A <see cref="Brush"/>.</value>
		/// <remarks>
		/// Use the <see cref="IEditorView.HighlightingStyleRegistry"/> property to access the
		/// <see cref="HighlightingStyle"/> for the <see cref="DisplayItemClassificationTypes.OutliningMarginSquare"/> classification type.
		/// </remarks>
		public Brush SquareForegroundBrush
		{
			get	{ return (Brush)GetValue(SquareForegroundBrushProperty); }
			set { SetValue(SquareForegroundBrushProperty, value); }
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> used to paint vertical rules.
		/// </summary>
		/// <value>A <see cref="Brush"/>.</value>
		/// <remarks>
		/// Use the <see cref="IEditorView.HighlightingStyleRegistry"/> property to access the
		/// <see cref="HighlightingStyle"/> for the <see cref="DisplayItemClassificationTypes.OutliningMarginVerticalRule"/> classification type.
		/// </remarks>
		public Brush VerticalRuleBrush
		{
			get	{ return (Brush)GetValue(VerticalRuleBrushProperty); }
			set { SetValue(VerticalRuleBrushProperty, value); }
		}

		/// <summary>
		/// Gets the <see cref="FrameworkElement"/> representing the visual element.
		/// </summary>
		/// <value>A <see cref="FrameworkElement"/>.</value>
		public FrameworkElement VisualElement
		{
			get { return this; }
		}
	}
}
