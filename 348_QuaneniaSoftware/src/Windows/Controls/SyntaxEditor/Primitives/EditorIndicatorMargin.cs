using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Undo;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	/// <summary>
	/// Represents the indicator margin that displays glyphs for indicator tags beside the visible lines.
	/// </summary>
	[DesignTimeVisible(false)]
	public class EditorIndicatorMargin : Control, IEditorViewMargin
	{
		private int assetCacheVersion;
		private Canvas glyphPanel;
		private class GlyphData
		{
			public FrameworkElement Glyph { get; set; }
			public int Version { get; set; }
		}
		private Dictionary<IIndicatorTag, GlyphData> tagGlyphDataCache = new Dictionary<IIndicatorTag, GlyphData>();
		private bool requiresRender = false;
		private ITagAggregator<IIndicatorTag> tagAggregator;
		private int version = 0;
		private IEditorView view;

		private const string PresenterPartName = "PART_Presenter";

		/// <summary>
		/// Initializes the <see cref="EditorIndicatorMargin"/> class.
		/// </summary>
		static EditorIndicatorMargin()
		{
			IsTabStopProperty.OverrideMetadata(typeof(EditorIndicatorMargin), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorIndicatorMargin), new FrameworkPropertyMetadata(typeof(EditorIndicatorMargin)));
			FocusableProperty.OverrideMetadata(typeof(EditorIndicatorMargin), new FrameworkPropertyMetadata(false));
		}

		public EditorIndicatorMargin(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			this.view = view;

			// Bind to the SyntaxEditor
			this.SetBinding(VisibilityProperty, CompatibilityHelper.CreateBinding(view.SyntaxEditor, "IsIndicatorMarginVisible", BindingMode.OneWay, new System.Windows.Controls.BooleanToVisibilityConverter()));

			// This aggregator is owned by the margin and disposed in OnViewMarginsDestroyed.
			tagAggregator = view.CreateTagAggregator<IIndicatorTag>();
			tagAggregator.TagsChanged += OnTagAggregatorTagsChanged;

			view.MarginsDestroyed += OnViewMarginsDestroyed;
			view.TextAreaLayout += OnViewTextAreaLayout;
		}

		private void ArrangeGlyph(GlyphData glyphData, Rect bounds, int zIndex)
		{
			// Ensure glyph is measured
			var element = glyphData.Glyph;
			// Measuring is needed before DesiredSize is read for alignment, and because Canvas
			// arranges each child at its desired size.
			element.Measure(new Size(bounds.Width, bounds.Height));

			// Size/position it
			Panel.SetZIndex(element, zIndex);

			switch (element.HorizontalAlignment)
			{
				case HorizontalAlignment.Center:
				case HorizontalAlignment.Stretch:
					// Stretch is treated like Center. The offset is rounded to a whole pixel: a
					// 9-wide glyph in a 16-wide slot sits at Left + Math.Round(3.5) = Left + 4.
					Canvas.SetLeft(element, bounds.Left + Math.Round((bounds.Width - element.DesiredSize.Width) / 2d));
					break;
				case HorizontalAlignment.Left:
					Canvas.SetLeft(element, bounds.Left);
					break;
				case HorizontalAlignment.Right:
					Canvas.SetLeft(element, bounds.Right - element.DesiredSize.Width);
					break;
			}

			switch (element.VerticalAlignment)
			{
				case VerticalAlignment.Center:
				case VerticalAlignment.Stretch:
					Canvas.SetTop(element, bounds.Top + Math.Round((bounds.Height - element.DesiredSize.Height) / 2d));
					break;
				case VerticalAlignment.Top:
					Canvas.SetTop(element, bounds.Top);
					break;
				case VerticalAlignment.Bottom:
					Canvas.SetTop(element, bounds.Bottom - element.DesiredSize.Height);
					break;
			}

			// Stamping the glyph with this pass's version is what keeps it alive. Any cache entry
			// left with an older stamp is removed once RenderMargin finishes its pass.
			glyphData.Version = version;
		}

		private void CheckForAssetCacheUpdate()
		{
			// Check if we need to update the cache
			if (view != null)
			{
				var cacheData = view.SyntaxEditor.RenderingCache[view];
				// Reading the rendering cache is cheap, but the background is only reassigned when
				// the cache version changes.
				if (cacheData.Version != assetCacheVersion)
				{
					assetCacheVersion = cacheData.Version;

					Background = cacheData.IndicatorMarginBackground;
				}
			}
		}


		private void ClearGlyphs()
		{
			tagGlyphDataCache.Clear();
			if (glyphPanel != null)
				glyphPanel.Children.Clear();
		}

		/// <summary>
		/// This key is the name other margins use in their orderings to position themselves
		/// relative to this one.
		/// </summary>
		string IKeyedObject.Key { get { return "Indicator"; } }

		/// <summary>
		/// Gets the orderings for the object.
		/// </summary>
		/// <value>An enumerable of <see cref="Ordering"/> objects.</value>
		public virtual IEnumerable<Ordering> Orderings
		{
			get
			{
				// These orderings place this margin before the line number, selection and
				// outlining margins.
				return new Ordering[]
				{
					new Ordering("Line Number", OrderPlacement.Before),
					new Ordering("Selection", OrderPlacement.Before),
					new Ordering("Outlining", OrderPlacement.Before)
				};
			}
		}

		void IncrementVersion()
		{
			// The version wraps to 0 after 99999 so it never overflows. Only equality with each
			// glyph's stamp matters, so the wrap does not disturb the sweep below.
			version = ((version + 1) % 100000);
		}

		/// <summary>
		/// Gets the <see cref="EditorViewMarginPlacement"/> for the margin.
		/// </summary>
		/// <value>An <see cref="EditorViewMarginPlacement"/> value.</value>
		public virtual EditorViewMarginPlacement Placement
		{
			get { return EditorViewMarginPlacement.ScrollableLeft; }
		}

		private bool IsSnapshotRangeCollapsed(TextSnapshotRange snapshotRange)
		{
			var collapsedRange = this.view.CollapsedRegionManager.GetCollapsedRange(new TextSnapshotOffset(snapshotRange.Snapshot, snapshotRange.StartOffset));
			// Zero-length ranges count as hidden whenever their start lies in a live collapsed
			// region. Otherwise the last character must also be inside it. For example, a range
			// from 10 to 15 tests offset 14, so a tag that runs past the end of the region stays
			// visible.
			return ((!collapsedRange.IsDeleted) && (snapshotRange.IsZeroLength || (collapsedRange.Contains(snapshotRange.EndOffset - 1))));
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The handler on the previous template part is detached before the part is replaced,
			// so a re-templated margin does not keep rendering from an old panel.
			if (glyphPanel != null)
				glyphPanel.SizeChanged -= OnCustomDraw;

			glyphPanel = GetTemplateChild(PresenterPartName) as Canvas;
			if (glyphPanel != null)
				glyphPanel.SizeChanged += OnCustomDraw;
		}

		void OnCustomDraw(object sender, SizeChangedEventArgs e)
		{
			// A size change re-renders immediately because glyph bounds depend on the panel's
			// ActualWidth.
			RenderMargin();
		}

		void OnTagAggregatorTagsChanged(object sender, TagsChangedEventArgs e)
		{
			// The flag ensures at most one deferred render is queued, however many tag changes
			// arrive before it runs. RenderMargin clears the flag.
			if ((!requiresRender) && (glyphPanel != null))
			{
				requiresRender = true;
				CompatibilityHelper.CheckAccessAndBeginInvoke<object>(this, o =>
				{
					RenderMargin();
				}, null);
			}
		}

		void OnViewMarginsDestroyed(object sender, EventArgs e)
		{
			// The glyphs are released and all view and aggregator handlers are detached. The
			// aggregator created in the constructor is disposed here, so the margin does not
			// render after the view's margins are gone.
			ClearGlyphs();

			view.MarginsDestroyed -= OnViewMarginsDestroyed;
			view.TextAreaLayout -= OnViewTextAreaLayout;

			tagAggregator.TagsChanged -= OnTagAggregatorTagsChanged;
			tagAggregator.Dispose();
		}

		void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e)
		{
			// A hidden or untemplated margin drops every glyph. They are recreated through
			// CreateGlyph the next time the margin renders while visible.
			if ((glyphPanel != null) && (this.Visibility == Visibility.Visible))
				RenderMargin();
			else
				ClearGlyphs();
		}

		private void RenderMargin()
		{
			CheckForAssetCacheUpdate();

			// The flag is cleared before the panel check so later tag changes can queue a new
			// render even when nothing is drawn.
			requiresRender = false;
			if (glyphPanel == null)
				return;

			if (view != null)
			{
				IncrementVersion();

				List<IIndicatorTag> tagsToDelete = null;

				foreach (var viewLine in view.VisibleViewLines)
				{
					var tagRanges = tagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(viewLine.SnapshotRange), null);
					if (tagRanges != null)
					{
						var appliedGlyphCount = 0;
						foreach (var tagRange in tagRanges)
						{
							var tagRangeInLine = viewLine.TextRange;
							// Only tags whose start offset falls in this line draw a glyph. A tag
							// spanning several lines therefore gets one glyph, on its first
							// visible line. Tags inside collapsed text are skipped.
							if ((tagRangeInLine.IntersectsWith(tagRange.SnapshotRange.StartOffset)) && (tagRange.Tag != null) && (!IsSnapshotRangeCollapsed(tagRange.SnapshotRange)))
							{
								var bounds = view.TransformFromTextArea(viewLine.Bounds);
								bounds = CompatibilityHelper.TransformToDescendant(view.VisualElement, glyphPanel).TransformBounds(bounds);
								// Only the vertical extent comes from the view line. The glyph
								// slot always starts at x = 0 and spans the whole panel width.
								bounds = new Rect(0, bounds.Top, glyphPanel.ActualWidth, bounds.Height);
								GlyphData glyphData = null;

								// Is this tag already represented by a glyph?
								if (tagGlyphDataCache.TryGetValue(tagRange.Tag, out glyphData))
								{
									// Reuse glyph and add it to the panel if it's not already there
									ArrangeGlyph(glyphData, bounds, appliedGlyphCount++);
								}
								else
								{
									// Create a glyph for this tag
									var glyphElement = tagRange.Tag.CreateGlyph(viewLine, tagRange, bounds);
									if (glyphElement != null)
									{
										// Create glyph data
										glyphData = new GlyphData()
										{
											Glyph = glyphElement
										};

										// Cache it
										tagGlyphDataCache[tagRange.Tag] = glyphData;

										// Arrange it
										ArrangeGlyph(glyphData, bounds, appliedGlyphCount++);

										// Add it
										glyphPanel.Children.Add(glyphElement);
									}
								}
							}
						}
					}
				}

				// Remove out-of-date data
				foreach (var pair in tagGlyphDataCache)
				{
					// A stale stamp means no visible line arranged this tag in this pass. The tag
					// either scrolled out of view, collapsed, or no longer exists, so its glyph is
					// dropped.
					if (pair.Value.Version != version)
					{
						// Keys are gathered first and removed in a second loop because removing
						// entries from a Dictionary while enumerating it throws. The list is only
						// allocated when something is actually stale.
						if (tagsToDelete == null)
							tagsToDelete = new List<IIndicatorTag>();
						tagsToDelete.Add(pair.Key);
					}
				}

				if (tagsToDelete != null)
				{
					foreach (var ctag in tagsToDelete)
					{
						GlyphData glyphData = null;
						if (tagGlyphDataCache.TryGetValue(ctag, out glyphData))
						{
							if (glyphPanel.Children.Contains(glyphData.Glyph))
								glyphPanel.Children.Remove(glyphData.Glyph);
							tagGlyphDataCache.Remove(ctag);
						}
					}
				}
			}
		}
		/// <summary>
		/// Gets the <see cref="FrameworkElement"/> rendering the margin.
		/// </summary>
		/// <value>The <see cref="FrameworkElement"/> rendering the margin.</value>
		public FrameworkElement VisualElement
		{
			get { return this; }
		}
	}

	/// <summary>
	/// Represents the visual selection margin that is on the left edge of the <see cref="EditorView"/> control, and provides visual feedback to the user about the last changes to the text.
	/// </summary>
	[TemplatePart(Name = PresenterPartName, Type = typeof(CustomDrawElement))]
	[DesignTimeVisible(false)]
	public class EditorSelectionMargin : Control, IEditorViewMargin
	{
		/// <summary>
		/// Identifies the <see cref="SavedChangesMarkBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SavedChangesMarkBrushProperty;

		/// <summary>
		/// Identifies the <see cref="UnsavedChangesMarkBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty UnsavedChangesMarkBrushProperty;

		private int assetCacheVersion;
		private const string PresenterPartName = "PART_Presenter";

		private CustomDrawElement customDrawElement;
		private IEditorView view;

		/// <summary>
		/// Initializes the <see cref="EditorSelectionMargin"/> class.
		/// </summary>
		static EditorSelectionMargin()
		{
			// These colors are only the defaults. A highlighting style registered for the matching
			// classification overrides them at render time.
			SavedChangesMarkBrushProperty = DependencyProperty.Register("SavedChangesMarkBrush", typeof(Brush), typeof(EditorSelectionMargin), new FrameworkPropertyMetadata(CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(255, 108, 226, 108))));
			UnsavedChangesMarkBrushProperty = DependencyProperty.Register("UnsavedChangesMarkBrush", typeof(Brush), typeof(EditorSelectionMargin), new FrameworkPropertyMetadata(CompatibilityHelper.CreateSolidColorBrush(Color.FromArgb(255, 255, 238, 98))));

			IsTabStopProperty.OverrideMetadata(typeof(EditorSelectionMargin), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorSelectionMargin), new FrameworkPropertyMetadata(typeof(EditorSelectionMargin)));
			FocusableProperty.OverrideMetadata(typeof(EditorSelectionMargin), new FrameworkPropertyMetadata(false));
		}

		public EditorSelectionMargin(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			this.view = view;

			// Set initial cursor
			CompatibilityHelper.SetCursor(this, Products.SyntaxEditor.CustomCursors.ReverseArrow);

			// Set binding
			this.SetBinding(VisibilityProperty, CompatibilityHelper.CreateBinding(view.SyntaxEditor, "IsSelectionMarginVisible", BindingMode.OneWay, new System.Windows.Controls.BooleanToVisibilityConverter()));

			view.MarginsDestroyed += OnViewMarginsDestroyed;
			view.TextAreaLayout += OnViewTextAreaLayout;
		}

		private void CheckForAssetCacheUpdate()
		{
			// Check if we need to update the cache
			if (view != null)
			{
				var cacheData = view.SyntaxEditor.RenderingCache[view];
				if (cacheData.Version != assetCacheVersion)
				{
					assetCacheVersion = cacheData.Version;

					this.Background = cacheData.SelectionMarginBackground;
				}
			}
		}

		/// <summary>
		/// This key is the name the indicator margin's orderings refer to when placing itself
		/// before the selection margin.
		/// </summary>
		string IKeyedObject.Key { get { return "Selection"; } }

		/// <summary>
		/// Gets the orderings for the object.
		/// </summary>
		/// <value>An enumerable of <see cref="Ordering"/> objects.</value>
		public virtual IEnumerable<Ordering> Orderings
		{
			get
			{
				return new Ordering[]
				{
					new Ordering("Outlining", OrderPlacement.Before)
				};
			}
		}

		/// <summary>
		/// Gets the <see cref="EditorViewMarginPlacement"/> for the margin.
		/// </summary>
		/// <value>An <see cref="EditorViewMarginPlacement"/> value.</value>
		public virtual EditorViewMarginPlacement Placement
		{
			get { return EditorViewMarginPlacement.ScrollableLeft; }
		}

		void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e)
		{
			RenderMargin(e.DrawingContext);
		}

		void OnViewMarginsDestroyed(object sender, EventArgs e)
		{
			// Only the view handlers are detached here. This margin owns no aggregator or cached
			// glyphs.
			view.MarginsDestroyed -= OnViewMarginsDestroyed;
			view.TextAreaLayout -= OnViewTextAreaLayout;
		}

		void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e)
		{
			// The selection margin draws in its element's render pass, so a text-area layout only
			// needs to invalidate that element rather than draw directly.
			if (customDrawElement != null)
				customDrawElement.InvalidateVisual();
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			if (customDrawElement != null)
				customDrawElement.CustomDraw -= OnCustomDraw;

			customDrawElement = GetTemplateChild(PresenterPartName) as CustomDrawElement;
			if (customDrawElement != null)
				customDrawElement.CustomDraw += OnCustomDraw;
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="E:System.Windows.Input.MouseDown"/> attached event reaches
		/// an element in its route that is derived from this class. Implement this method to add class
		/// handling for this event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			base.OnMouseLeftButtonDown(e);

			// Mouse selection starts only when no class or instance handler has already handled
			// the press.
			if (!e.Handled)
				view.StartMouseSelection(e);
		}

		private void RenderMargin(System.Windows.Media.DrawingContext drawingContext)
		{
			CheckForAssetCacheUpdate();

			if (drawingContext == null)
				return;

			Point? offset = null;
			var viewLines = view.VisibleViewLines;
			var highlightingRegistry = view.HighlightingStyleRegistry;
			Brush savedChangesMarkBrush = null;
			Brush unsavedChangesMarkBrush = null;

			foreach (var viewLine in viewLines)
			{
				Brush brush = null;
				// Lines of any other save-point change type get no brush and are not marked.
				switch (viewLine.SavePointChangeType)
				{
					case SavePointChangeType.ChangedAfterLastSavePoint:
						if (unsavedChangesMarkBrush == null)
						{
							// A registered highlighting style's background takes precedence over
							// the dependency property. The choice is resolved at most once per
							// render and reused for every line.
							var style = (highlightingRegistry != null ? highlightingRegistry[DisplayItemClassificationTypes.UnsavedChangesMark] : null);
							unsavedChangesMarkBrush = (style != null ? style.Background : this.UnsavedChangesMarkBrush);
						}
						brush = unsavedChangesMarkBrush;
						break;
					case SavePointChangeType.Saved:
						if (savedChangesMarkBrush == null)
						{
							var style = (highlightingRegistry != null ? highlightingRegistry[DisplayItemClassificationTypes.SavedChangesMark] : null);
							savedChangesMarkBrush = (style != null ? style.Background : this.SavedChangesMarkBrush);
						}
						brush = savedChangesMarkBrush;
						break;
				}

				if (brush != null)
				{
					// Calculate offset
					if (!offset.HasValue)
						offset = CompatibilityHelper.TransformToDescendant(view.VisualElement, this.customDrawElement).Transform(view.TransformFromTextArea(new Point()));

					var bounds = viewLine.Bounds;
					// The mark is inset one pixel on each side but never narrower than 1. For
					// example, a 6-wide element gets a 4-wide bar starting at x = 1, and a 2-wide
					// element still gets a 1-wide bar.
					drawingContext.DrawRectangle(brush, null, new Rect(1, offset.Value.Y + bounds.Top, Math.Max(1, this.customDrawElement.RenderSize.Width - 2), bounds.Height));
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="FrameworkElement"/> rendering the margin.
		/// </summary>
		/// <value>The <see cref="FrameworkElement"/> rendering the margin.</value>
		public FrameworkElement VisualElement
		{
			get { return this; }
		}

		/// <summary>
		/// Gets or sets the brush color that changes saved since the save point was created are rendered with.
		/// </summary>
		/// <returns>A <see cref="T:System.Windows.Media.Brush"/> that paints the marks of saved changes in the selection margin.</returns>
		public Brush SavedChangesMarkBrush
		{
			get { return (Brush)GetValue(SavedChangesMarkBrushProperty); }
			set { SetValue(SavedChangesMarkBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the brush color that changes not saved since the save point change types are rendered with.
		/// </summary>
		/// <returns>A <see cref="T:System.Windows.Media.Brush"/> that paints the marks of unsaved changes in the selection margin.</returns>
		public Brush UnsavedChangesMarkBrush
		{
			get { return (Brush)GetValue(UnsavedChangesMarkBrushProperty); }
			set { SetValue(UnsavedChangesMarkBrushProperty, value); }
		}
	}

	/// <summary>
	/// Represents a content control that hosts a scroll bar with a given orientation.
	/// </summary>
	[DesignTimeVisible(false)]
	public class ScrollBarTray : ContentControl
	{
		public ScrollBarTray()
			: base()
		{
		}

		static ScrollBarTray()
		{
			IsTabStopProperty.OverrideMetadata(typeof(ScrollBarTray), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollBarTray), new FrameworkPropertyMetadata(typeof(ScrollBarTray)));
			FocusableProperty.OverrideMetadata(typeof(ScrollBarTray), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Identifies the <see cref="ScrollBarTray.Orientation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ScrollBarTray), new FrameworkPropertyMetadata(Orientation.Horizontal));

		/// <summary>
		/// The orientation of the ScrollBar.
		/// </summary>
		public Orientation Orientation
		{
			get
			{
				return (Orientation)GetValue(OrientationProperty);
			}
			set
			{
				SetValue(OrientationProperty, value);
			}
		}
	}
}
