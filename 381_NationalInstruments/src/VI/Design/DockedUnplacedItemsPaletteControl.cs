using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Defines the view for the unplaced items palette.
	/// </summary>
	public class DockedUnplacedItemsPaletteControl : Control, IPaletteControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Set only in OnLoaded once an enclosing DocumentEditControl is found; the tip and sub
		/// palette adorners are added to and removed from this layer.
		/// </summary>
		private AdornerLayer _adornerLayer;
		private PaletteGridView _paletteGrid;
		private SubPaletteAdorner _paletteAdorner;
		private ContentAdorner _tipAdorner;
		/// <summary>
		/// Cleared and refilled in place rather than replaced, so bindings to the collection keep
		/// working; the getter always returns this same instance.
		/// </summary>
		private readonly ObservableCollection<Point> _paletteFramePolyPoints;
		private readonly PaletteGridViewAnimations _paletteGridViewAnimations;
		private INotifyPropertyChanged _documentEditor;
		private PlatformVisual _activeRootVisual;
		/// <summary>
		/// Null means the project-wide VIDocument.ShowUnplacedItemsTip setting applies.
		/// </summary>
		private bool? _showUnplacedItemsTip;
		private Tuple<Storyboard, DoubleAnimation> _hideAnimation;
		private Tuple<Storyboard, DoubleAnimation> _showAnimation;

		/// <summary>
		/// Defines the DockedPaletteControl attached dependency property.
		/// </summary>
		public static readonly PlatformDependencyProperty DockedPaletteControlProperty =
			PlatformDependencyProperty.RegisterAttached<DockedPaletteControl>(
				"DockedPaletteControl",
				typeof(DockedUnplacedItemsPaletteControl));

		/// <summary>
		/// Gets or sets the DockedPaletteControl attached dependency property.
		/// </summary>
		public DockedPaletteControl DockedPaletteControl
		{
			get
			{
				return (DockedPaletteControl)this.GetValue(DockedPaletteControlProperty);
			}
			set
			{
				SetValue(DockedPaletteControlProperty, value);
			}
		}

		/// <summary>
		/// Create a new instance of the DockedUnplacedItemsPaletteControl class.
		/// </summary>
		public DockedUnplacedItemsPaletteControl()
		{
			DefaultStyleKey = typeof(DockedUnplacedItemsPaletteControl);
			_paletteFramePolyPoints = new ObservableCollection<Point>();
			_paletteGridViewAnimations = new PaletteGridViewAnimations();

			// Hookup events
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;
		}

		internal Grid MainGridControl { get; private set; }
		internal FrameworkElement PaletteDockPanel { get; private set; }

		private FrameworkElement UnplacedItemsButton { get; set; }

		/// <summary>
		/// Gets the unplaced items palette view model.
		/// </summary>
		public DockedUnplacedItemsPaletteViewModel ViewModel { get; private set; }

		/// <summary>
		/// Gets the palette control.
		/// </summary>
		public PaletteGridView UnplacedItemsPalette
		{
			get { return _paletteGrid; }
		}

		/// <summary>
		/// Gets the poly points to draw the palette frame.
		/// </summary>
		public ObservableCollection<Point> PaletteFramePolyPoints
		{
			get { return _paletteFramePolyPoints; }
		}

		/// <summary>
		/// Gets or sets a value whether the tip for unplaced items should be shown or not.  By default the project
		/// wide setting is used if not set.
		/// </summary>
		public bool? ShowUnplacedItemsTip
		{
			get
			{
				if (_showUnplacedItemsTip.HasValue)
				{
					return _showUnplacedItemsTip;
				}

				return VIDocument.ShowUnplacedItemsTip;
			}

			set
			{
				_showUnplacedItemsTip = value;
				// ShowTip reads ViewModel and the adorner layer, which exist only after OnLoaded
				// has run.
				if (ViewModel != null)
				{
					ShowTip();
				}
			}
		}

		/// <summary>
		/// Gets the size of the palette icons.  This value is based on the docked palette icon size.
		/// </summary>
		public int IconSize
		{ 
			get
			{
				return DockedPaletteControl.IconSize;
			}
		}

		/// <summary>
		/// Gets the stroke thickness for highlighting items in the palette.  This must be 2 &lt; size &lt; IconSize / 2.
		/// </summary>
		public double HighlightStrokeThickness
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Gets the icon margin.
		/// </summary>
		public Thickness IconMargin
		{
			get
			{
				return new Thickness(1, 1, 1, 1);
			}
		}

		/// <summary>
		/// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. 
		/// In simplest terms, this means the method is called just before a UI element displays in an application.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			PaletteDockPanel = GetTemplateChild(@"PART_UnplacedItemsDockedPalette") as FrameworkElement;
			UnplacedItemsButton = GetTemplateChild(@"PART_UnplacedItemButton") as FrameworkElement;
			MainGridControl = GetTemplateChild(@"PART_mainGrid") as Grid;

			// Hookup events.
			PreviewMouseLeftButtonDown += OnButtonMouseLeftButtonDown;
			if (UnplacedItemsButton != null)
			{
				UnplacedItemsButton.SizeChanged += OnButtonControlSizeChanged;
				// Runs on every Loaded of the button and assigns a fresh ToolTip each time.
				UnplacedItemsButton.Loaded += (sender, args) => 
				{ 
					UpdateUnplacedItemsButtonInfoTipProvider(); 
				};
			}

			// StartVisibilityAnimation depends on these storyboards, which is why OnLoaded calls
			// ApplyTemplate before starting the first animation.
			_hideAnimation = PaletteGridViewAnimationHelpers.CreateVisibilityAnimation(MainGridControl, true);
			_showAnimation = PaletteGridViewAnimationHelpers.CreateVisibilityAnimation(MainGridControl, false);
		}

		private void OnButtonMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// A preview left click anywhere in the control toggles the sub palette; marking it
			// handled stops the bubbling button-down from reaching the children.
			ViewModel.IsSubPaletteVisible = !ViewModel.IsSubPaletteVisible;
			e.Handled = true;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			DocumentEditControl documentEditControl = DocumentEditControl.GetDocumentEditControl(this);

			// Outside a document edit control nothing is wired up and ViewModel stays null.
			if (documentEditControl == null)
			{
				return;
			}

			_adornerLayer = AdornerLayer.GetAdornerLayer(this);

			ICompositionHost host = null;
			DocumentEditSite documentEditSite = DocumentEditSite.GetEditSite(this);

			if (documentEditSite != null)
			{
				host = documentEditSite.Host;
				_documentEditor = documentEditSite.DocumentEditor as INotifyPropertyChanged;

				if (_documentEditor != null)
				{
					_documentEditor.PropertyChanged += HandlePropertyChanged;
				}
			}

			// Loaded can fire more than once, so the view model is created once and reused, while
			// the subscriptions below are made on each load and removed in OnUnloaded.
			if (ViewModel == null)
			{
				// Creating the view model against the document's view model creates a 2-way binding
				ViewModel = new DockedUnplacedItemsPaletteViewModel(documentEditControl.ViewModel, this, host);
				DataContext = ViewModel;
			}

			// Apply template so the desired size of unplaced item button is computed correctly
			ApplyTemplate();

            // A 10 ms animation brings the docked palette to its stored hidden or shown state
            // almost at once; this also closes the sub palette.
            StartVisibilityAnimation(ViewModel.IsDockedPaletteHidden, 10);
			
			// Listen for property changes of thedock palette.
			if (DockedPaletteControl != null)
			{
				DockedPaletteControl.PropertyChanged += HandlePropertyChanged;
			}

			// Listen for property changes on the view model (such as ItemsChanged).
			ViewModel.PropertyChanged += HandlePropertyChanged;

			// Create the pane.
			_paletteGrid = new PaletteGridView
			{
				AnimationDirection = AnimationDirection.LeftToRight,
				PointerInsetEdge = PointerInsetEdge.LeftEdge,
				DataContext = ViewModel,
				MaxNodesPerRowInGridView = 3,
				ShowInfoTips = false,
				ShowSmashButton = false,
				ShowViewButtons = false,
				DockedPaletteViewModel = ViewModel,
			};

			DocumentEditSite activeSiteEditSite = DesignerExtensions.GetEditSite(this);

			if (activeSiteEditSite != null)
			{
				_activeRootVisual = activeSiteEditSite.RootVisual;

				if (_activeRootVisual != null)
				{
					// Any click on the editor's root visual goes through AnyClickHandler, which
					// closes the sub palette when the click is outside it.
					_activeRootVisual.AsFrameworkElement.PreviewMouseLeftButtonDown += AnyClickHandler;
				}
			}

			// Update the points of the path
			UpdatePaletteFramePoints();

			// Runs last, once ViewModel, the adorner layer and the settings it reads are all in
			// place.
			ShowTip();

			OnPropertyChanged(@"IconSize");
		}

		// We inject an infotip provider into the button
		private void UpdateUnplacedItemsButtonInfoTipProvider()
		{
			// If the DataContext is not an IPaletteInfoTip, the button keeps an empty ToolTip.
			UnplacedItemsButton.ToolTip = new ToolTip();
			(UnplacedItemsButton.DataContext as IPaletteInfoTip)?.AttachInfotip(UnplacedItemsButton);
		}

		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			if (_activeRootVisual != null)
			{
				_activeRootVisual.AsFrameworkElement.PreviewMouseLeftButtonDown -= AnyClickHandler;
			}

			if (_documentEditor != null)
			{
				_documentEditor.PropertyChanged -= HandlePropertyChanged;
			}

			if (DockedPaletteControl != null)
			{
				DockedPaletteControl.PropertyChanged -= HandlePropertyChanged;
			}

			// ViewModel itself is kept and reused by the next OnLoaded.
			if (ViewModel != null)
			{
				ViewModel.PropertyChanged -= HandlePropertyChanged;
			}
		}

		internal void HighlightUnplacedItemsPalette()
		{
			if (!ViewModel.IsSubPaletteVisible)
			{
				DesignerNodeHelpers.FlashPlacedFrameworkElement(this, null);	
			}
		}

		private void CloseTip()
		{
			if (_tipAdorner != null)
			{
				_adornerLayer.Remove(_tipAdorner);
				UnplacedItemsTip tip = _tipAdorner.Child.AsPlatformSpecificView as UnplacedItemsTip;

				if (tip != null)
				{
					tip.DismissButtonClicked -= OnTipDismissButtonClicked;
				}

				_tipAdorner = null;
			}
		}

		internal void ShowTip()
		{
			// Any existing tip is removed first, so repeated calls never stack adorners.
			CloseTip();

            // The tip appears only when enabled, there are items, the sub palette is closed and
            // the docked palette is shown.
            if (ShowUnplacedItemsTip.Value && ViewModel.HasItems && !ViewModel.IsSubPaletteVisible
                && !ViewModel.IsDockedPaletteHidden)
			{
				UnplacedItemsTip tip = new UnplacedItemsTip();
				tip.DismissButtonClicked += OnTipDismissButtonClicked;

				// Mock a measure to determine the desired size
				tip.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

				// Centres the tip vertically beside the control, for example a height of 100 and a
				// tip of 40 give y = 30, and x places it 3 units past the right edge.
				float y = (float)(DesiredSize.Height - tip.DesiredSize.Height) / 2;
				_tipAdorner = new ContentAdorner(this, tip)
				{
					Position = new SMPoint((float)DesiredSize.Width + 3, y)
				};

				_adornerLayer.Add(_tipAdorner);
			}
		}

		private void OnTipDismissButtonClicked(object sender, EventArgs e)
		{
			CloseTip();
			// Writes the project-wide setting, so the tip stays off for every control that has not
			// set its own value.
			VIDocument.ShowUnplacedItemsTip = false;
		}

		private void AnyClickHandler(object sender, MouseEventArgs args)
		{
			// The grid lives in the adorner layer, not under this control, so IsMouseOver does not
			// cover it and it is checked separately.
			if (ViewModel.IsSubPaletteVisible && !IsMouseOver)
			{
				if (!_paletteGrid.IsMouseOver)
				{
					ViewModel.IsSubPaletteVisible = false;
				}
			}
		}

		private void StartVisibilityAnimation(bool shouldHide, double milliseconds)
		{
			Storyboard visibilityAnimation = shouldHide ? _hideAnimation.Item1 : _showAnimation.Item1;
			DoubleAnimation doubleAnimation = shouldHide ? _hideAnimation.Item2 : _showAnimation.Item2;
			// Both storyboards share their DoubleAnimation across calls, so the duration is reset
			// on every call.
			doubleAnimation.Duration = TimeSpan.FromMilliseconds(milliseconds);
			ViewModel.IsSubPaletteVisible = false;
			visibilityAnimation.Begin();
		}

		private void OnButtonControlSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
		{
			if (_paletteGrid != null)
			{
				if (ViewModel.IsSubPaletteVisible)
				{
					double width;
					double height;

					IPaletteGridViewAnimationContext context = CreateSubpaletteAnimationContext();
					PaletteGridViewAnimationHelpers.CalculateDimensions(context, out width, out height);

					// A non-positive result leaves the current size in place.
					if (width > 0)
					{
						_paletteGrid.Width = width;	
					}

					if (height > 0)
					{
						_paletteGrid.Height = height;	
					}
				}
			}

			UpdatePaletteFramePoints();
		}

		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
		{
			base.OnRenderSizeChanged(sizeInfo);

			// The render size can change before OnLoaded has created the view model.
			if (ViewModel == null)
			{
				return;
			}

			// Update the points of the path.
			UpdatePaletteFramePoints();

			// If the sub palette is visible we need to update its location.
			if (ViewModel.IsSubPaletteVisible)
			{
				// Rebuilds the adorner at the new position without animating.
				ShowPalette(false);
			}

			ShowTip();
		}

		/// <summary>
		/// Hides the palette.
		/// </summary>
		public async void HidePalette()
		{
			IPaletteGridViewAnimationContext context = CreateSubpaletteAnimationContext();
			await _paletteGridViewAnimations.Animate(context, false);

			// The palette may be reopened while the hide animation is awaited, so the adorner is
			// removed only if it is still closed.
			if ((_paletteAdorner != null) && !ViewModel.IsSubPaletteVisible)
			{
				_adornerLayer.Remove(_paletteAdorner);
			}

			// Update the poly points.
			UpdatePaletteFramePoints();
		}

		/// <summary>
		/// Shows the palette.  
		/// </summary>	
		/// <param name="animate">Specifies whether an animation is required or not.</param>
		public async void ShowPalette(bool animate)
		{
			// Captured when the palette is shown, for example a panel height of 200 gives 85,
			// which lines up with the callout drawn around midSpot in UpdatePaletteFramePoints.
			double adornerVertOffset = (PaletteDockPanel.DesiredSize.Height / 2d) - 15d;

			if (_paletteAdorner != null)
			{
				_adornerLayer.Remove(_paletteAdorner);
			}

			// The tip and the sub palette are never shown together; ShowTip also refuses while the
			// sub palette is visible.
			CloseTip();
			_paletteAdorner = new SubPaletteAdorner(this, _paletteGrid, () =>
				new Point(PaletteDockPanel.DesiredSize.Width, adornerVertOffset));

			_adornerLayer.Add(_paletteAdorner);

			if (animate)
			{
				IPaletteGridViewAnimationContext context = CreateSubpaletteAnimationContext();
				await _paletteGridViewAnimations.Animate(context, true);
			}

			// Update the points of the path.
			UpdatePaletteFramePoints();
		}

		private IPaletteGridViewAnimationContext CreateSubpaletteAnimationContext()
		{
			Point mainGridPathOffset = new Point(0, 0);
			PaletteGridViewAnimationHelpers.UpdateFrameworkElement(this);
			return PaletteGridViewAnimationHelpers.CreateSubPaletteAnimationContext(MainGridControl, _paletteGrid, 0, mainGridPathOffset);
		}

		private void UpdatePaletteFramePoints()
		{
			if (PaletteDockPanel != null)
			{
				PaletteFramePolyPoints.Clear();

				// Point0
				PaletteFramePolyPoints.Add(new Point(0.5, PaletteDockPanel.Margin.Top + 0.5));

				// Point1.
				PaletteFramePolyPoints.Add(new Point(PaletteDockPanel.DesiredSize.Width + 0.5, PaletteDockPanel.Margin.Top + 0.5));

				// Add some points if the sub palette is visible for the callout effect.
				if ((ViewModel != null) && ViewModel.IsSubPaletteVisible)
				{
					// Example with width 40, height 200 and top margin 10: midSpot is 100, giving
					// callout points (40.5, 95.5), (55.5, 110.5) and (40.5, 125.5).
					double midSpot = PaletteDockPanel.DesiredSize.Height / 2;

					// P2
					PaletteFramePolyPoints.Add(new Point(PaletteDockPanel.DesiredSize.Width + 0.5, (midSpot + PaletteDockPanel.Margin.Top) - 15d + 0.5));

					// P3 - We use 15 as the offset.
					PaletteFramePolyPoints.Add(new Point(PaletteDockPanel.DesiredSize.Width + 15d + 0.5, (midSpot + PaletteDockPanel.Margin.Top) + 0.5));

					// P4.
					PaletteFramePolyPoints.Add(new Point(PaletteDockPanel.DesiredSize.Width + 0.5, (midSpot + PaletteDockPanel.Margin.Top) + 15d + 0.5));
				}

				// Point2.
				PaletteFramePolyPoints.Add(new Point(PaletteDockPanel.DesiredSize.Width + 0.5, PaletteDockPanel.DesiredSize.Height + PaletteDockPanel.Margin.Top - 0.5));

				// Point4.
				PaletteFramePolyPoints.Add(new Point(0.5, PaletteDockPanel.DesiredSize.Height + PaletteDockPanel.Margin.Top - 0.5));

				// Point5.
				PaletteFramePolyPoints.Add(new Point(0.5, PaletteDockPanel.Margin.Top + 0.5));

				// The collection instance never changes, so listeners to this property are told
				// explicitly.
				OnPropertyChanged(@"PaletteFramePolyPoints");
			}
		}

		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case @"ItemsChanged":
					// Setting the same DataContext again raises no change, so it is cleared first
					// to force every binding to re-read the items.
					object datacontext = _paletteGrid.DataContext;
					_paletteGrid.DataContext = null;
					_paletteGrid.DataContext = datacontext;
					break;
				case nameof(DockedUnplacedItemsPaletteViewModel.IsDockedPaletteHidden):
                    StartVisibilityAnimation(ViewModel.IsDockedPaletteHidden, 50);
					break;
				case @"ActiveDocumentEditControl":
					{
						ShowTip();
						break;
					}

				// IconSize reads through to DockedPaletteControl, so its change is raised again
				// under this control's name.
				case nameof(IconSize):
					{
						OnPropertyChanged(@"IconSize");
					}

					break;
			}
		}

		/// <summary>
		/// Occurs when a property is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called when a property changes value.
		/// </summary>
		/// <param name="info">The property that changed.</param>
		protected virtual void OnPropertyChanged(string info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
	}
}
