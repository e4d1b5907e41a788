using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Docked palette control that shows the unplaced items.
  /// </summary>
  public partial class DockedUnplacedItemsPaletteControl : System.Windows.Controls.Control, IDockedPaletteControl, IPaletteControl, INotifyPropertyChanged
  {
    #region Fields
    private AdornerLayer _adornerLayer;
    private SubPaletteAdorner _paletteAdorner;
    private ContentAdorner _tipAdorner;
    private readonly PaletteGridViewAnimations _paletteGridViewAnimations;
    private INotifyPropertyChanged _documentEditor;
    private PlatformVisual _activeRootVisual;
    private bool? _showUnplacedItemsTip;
    private Tuple<Storyboard, DoubleAnimation> _hideAnimation;
    private Tuple<Storyboard, DoubleAnimation> _showAnimation;
    #endregion

    #region Constructors
    /// <summary>
    /// Creates a new instance of the DockedUnplacedItemsPaletteControl class.
    /// </summary>
    public DockedUnplacedItemsPaletteControl()
    {
      DefaultStyleKey = typeof(DockedUnplacedItemsPaletteControl);
      _paletteGridViewAnimations = new PaletteGridViewAnimations();

      Loaded += OnLoaded;
      Unloaded += OnUnloaded;
    }
    #endregion

    #region DependencyProperties and Properties

    /// <summary>
    /// Dependency property for the docked palette control that owns this control.
    /// </summary>
    public static readonly PlatformDependencyProperty DockedPaletteControlProperty =
        PlatformDependencyProperty.RegisterAttached("DockedPaletteControl",
        typeof(DockedUnplacedItemsPaletteControl),
        null as DockedPaletteControl);

    /// <summary>
    /// Dependency property for the palette control that owns this control.
    /// </summary>
    public static readonly PlatformDependencyProperty PaletteControlProperty =
        PlatformDependencyProperty.RegisterAttached("PaletteControl",
        typeof(DockedUnplacedItemsPaletteControl),
        null as PaletteControl);

    /// <summary>
    /// Backing store for the SubPalette
    /// </summary>
    public SubPalette SubPalette { get; private set; }

    /// <summary>
    /// Child in palette template that serves as the backing style for the menu.
    /// </summary>
    internal Grid MainGridControl { get; private set; }

    /// <summary>
    /// Child in palette template that serves as the dock panel.
    /// </summary>
    internal FrameworkElement PaletteDockPanel { get; private set; }

    /// <summary>
    /// Child in palette template that serves as the button for the menu.
    /// </summary>
    private FrameworkElement UnplacedItemsButton { get; set; }

    /// <summary>
    /// Gets/sets the docked palette control that owns this control.
    /// </summary>
    public DockedPaletteControl DockedPaletteControl
    {
      get { return (DockedPaletteControl)GetValue(DockedPaletteControlProperty); }
      set { SetValue(DockedPaletteControlProperty, value); }
    }
    /// <summary>
    /// Gets/sets the palette control that owns this control.
    /// </summary>
    public PaletteControl PaletteControl
    {
      get { return (PaletteControl)GetValue(PaletteControlProperty); }
      set { SetValue(PaletteControlProperty, value); }
    }

    /// <summary>
    /// Gets the view model associated with the control.
    /// </summary>
    public DockedUnplacedItemsPaletteViewModel ViewModel { get; private set; }

    IDockedPaletteViewModel IDockedPaletteControl.ViewModel
    {
      get { return null; }
    }

    PlatformVisual IDockedPaletteControl.Visual
    {
      get { return this; }
    }

    /// <summary>
    /// Gets the placement grid for unplaced items.
    /// </summary>
    /// <returns>The placement grid resource.</returns>
    public PaletteGridView UnplacedItemsPalette
    {
      get { return SubPalette?.PaletteGridViewControl; }
    }

    /// <summary>
    /// Indicates whether to show the tip for the unplaced items in the palette.
    /// </summary>
    /// <returns>Boolean value indicating whether the tip should be shown.</returns>
    public bool? ShowUnplacedItemsTip
    {
      get
      {
        // With no local value set, the getter falls back to the document-wide VIDocument setting,
        // so it never returns null and callers may read Value directly.
        return _showUnplacedItemsTip.HasValue
          ? _showUnplacedItemsTip
          : (bool?)VIDocument.ShowUnplacedItemsTip;
      }

      set
      {
        _showUnplacedItemsTip = value;
        // The tip is rebuilt right away so that the adorner matches the new value.
        if (ViewModel != null)
        {
          ShowTip();
        }
      }
    }
    
    /// <summary>
    /// Gets the icon size based on the state of the palette controls.
    /// </summary>
    public int IconSize
    {
      get
      {
        if (PaletteControl != null)
        {
          return PaletteControl.IconSize;
        }
        if (DockedPaletteControl != null)
        {
          return DockedPaletteControl.IconSize;
        }
        // PaletteControl takes precedence over DockedPaletteControl, and 40 is used only when
        // neither is attached.
        return 40;
      }
    }

    /// <summary>
    /// Gets the stroke thickness of the adorner highlights
    /// </summary>
    public double HighlightStrokeThickness
    {
      get { return 2; }
    }

    /// <summary>
    /// Gets the margin to apply to icons
    /// </summary>
    public Thickness IconMargin
    {
      get { return new Thickness(1, 1, 1, 1); }
    }

    
    #endregion

    #region Other Virtuals

    /// <summary>
    /// Template the control up.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      PaletteDockPanel = GetTemplateChild("PART_UnplacedItemsDockedPalette") as FrameworkElement;
      Debug.Assert(PaletteDockPanel != null);

      UnplacedItemsButton = GetTemplateChild("PART_UnplacedItemButton") as FrameworkElement;
      Debug.Assert(UnplacedItemsButton != null);
      
      MainGridControl = GetTemplateChild("PART_mainGrid") as Grid;
      Debug.Assert(MainGridControl != null);

      // Any left click inside the control toggles the sub-palette, and marking it handled keeps
      // child elements from also acting on it.
      PreviewMouseLeftButtonDown += OnButtonMouseLeftButtonDown;

      if(UnplacedItemsButton != null)
      {
        UnplacedItemsButton.SizeChanged += OnButtonControlSizeChanged;
        UnplacedItemsButton.Loaded += (sender, args) => { UpdateUnplacedItemsButtonInfoTipProvider(); };
      }

      // Do these once since they are expensive.
      _hideAnimation = PaletteGridViewAnimationHelpers.CreateVisibilityAnimation(MainGridControl, true);
      // StartVisibilityAnimation depends on these, so the template must be applied before it runs;
      // OnLoaded calls ApplyTemplate first for that reason.
      _showAnimation = PaletteGridViewAnimationHelpers.CreateVisibilityAnimation(MainGridControl, false);
    }

    private void OnButtonMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      ViewModel.IsSubPaletteVisible = !ViewModel.IsSubPaletteVisible;
      e.Handled = true;
    }
    #endregion

    #region Event Handlers

    /// <summary>
    /// The palette control is loaded.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      // Get the document edit control for this palette so we can get the view model.
      DocumentEditControl documentEditControl = DocumentEditControl.GetDocumentEditControl(this);
      if (documentEditControl == null)
      {
        return;
      }

      _adornerLayer = AdornerLayer.GetAdornerLayer(this);
      ICompositionHost compositionHost = null;
      DocumentEditSite editSite = DocumentEditSite.GetEditSite(this);
      if (editSite != null)
      {
        compositionHost = editSite.Host;
        _documentEditor = editSite.DocumentEditor as INotifyPropertyChanged;
        if(_documentEditor != null)
        {
          _documentEditor.PropertyChanged += HandlePropertyChanged;
        }
      }
      // The view model and sub-palette are created only on the first load, while the handlers
      // below are reattached on every load to mirror their removal in OnUnloaded.
      if (ViewModel == null)
      {
        ViewModel = new DockedUnplacedItemsPaletteViewModel(documentEditControl.ViewModel, this, compositionHost);
        DataContext = ViewModel;
        InitializeSubPalette();
      }
      
      // Need to apply this again because the SubPalette may be loaded later than the loaded
      // event on the OnApplyTemplate.
      ApplyTemplate();

      // At load the current hidden state is applied almost immediately in 10 ms, whereas later
      // changes animate over 50 ms.
      StartVisibilityAnimation(ViewModel.IsPaletteHidden, 10);

      if (PaletteControl != null)
      {
        PaletteControl.PropertyChanged += HandlePropertyChanged;
      }

      if (DockedPaletteControl != null)
      {
        DockedPaletteControl.PropertyChanged += HandlePropertyChanged;
      }

      ViewModel.PropertyChanged += HandlePropertyChanged;
      ViewModel.HighlightElementEvent += HandleHighlightEvent;
      var editSite2 = DesignerExtensions.GetEditSite(this);
      if (editSite2 != null)
      {
        _activeRootVisual = editSite2.RootVisual;
        if (_activeRootVisual != null)
        {
          _activeRootVisual.AsFrameworkElement.PreviewMouseLeftButtonDown += AnyClickHandler;
        }
      }

      ShowTip();

      // Bindings are told to re-read IconSize, because the owning palette controls may only now be
      // attached.
      OnPropertyChanged("IconSize");
    }

    private void InitializeSubPalette()
    {
      SubPalette = new SubPalette(ViewModel);
      SubPalette.ApplyTemplate();
      SubPalette.PaletteGridViewControl.DataContext = ViewModel;
      SubPalette.PaletteGridViewControl.DocumentEditControl = ViewModel.EditControlViewModel.EditControl;
      // The sub-palette grid shows at most three items per row, with info tips, smash and view
      // buttons turned off.
      SubPalette.PaletteGridViewControl.MaxNodesPerRowInGridView = 3;
      SubPalette.PaletteGridViewControl.ShowInfoTips = false;
      SubPalette.PaletteGridViewControl.ShowSmashButton = false;
      SubPalette.PaletteGridViewControl.ShowViewButtons = false;
    }

    private void UpdateUnplacedItemsButtonInfoTipProvider()
    {
      // A new ToolTip is set on every load, and the infotip is attached only when the button's
      // DataContext implements IPaletteInfoTip.
      UnplacedItemsButton.ToolTip = new ToolTip();

      var button = UnplacedItemsButton.DataContext as IPaletteInfoTip;
      button?.AttachInfotip(UnplacedItemsButton);
    }

    /// <summary>
    /// The palette control is unloaded.
    /// </summary>
    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
      if (_activeRootVisual != null)
      {
        _activeRootVisual.AsFrameworkElement.PreviewMouseLeftButtonDown -= AnyClickHandler;
      }

      if (null != _documentEditor)
      {
        _documentEditor.PropertyChanged -= HandlePropertyChanged;
      }

      if (PaletteControl != null)
      {
        PaletteControl.PropertyChanged -= HandlePropertyChanged;
      }
      if (DockedPaletteControl != null)
      {
        DockedPaletteControl.PropertyChanged -= HandlePropertyChanged;
      }
      // These detachments mirror OnLoaded so that a reloaded control does not handle each event
      // twice.
      if (ViewModel != null)
      {
        ViewModel.PropertyChanged -= HandlePropertyChanged;
        ViewModel.HighlightElementEvent -= HandleHighlightEvent;
      }
    }
    #endregion

    #region Flash Unplaced Items

    /// <summary>
    /// Flashes the unplaced items palette.
    /// </summary>
    internal void HighlightUnplacedItemsPalette()
    {
      // The control is flashed only while the sub-palette is closed, since an open sub-palette
      // already shows the items.
      if (!ViewModel.IsSubPaletteVisible)
      {
        DesignerNodeHelpers.FlashPlacedFrameworkElement(this, null);
      }
    }
    #endregion
    #region Tip Stuff

    private void CloseTip()
    {
      if (_tipAdorner != null)
      {
        // Detaching the dismiss handler keeps a removed tip from calling back into this control.
        _adornerLayer.Remove(_tipAdorner);
        var tip = _tipAdorner.Child.AsPlatformSpecificView as UnplacedItemsTip;
        if (tip != null)
        {
          tip.DismissButtonClicked -= OnTipDismissButtonClicked;
        }
        _tipAdorner = null;
      }
    }

    internal void ShowTip()
    {
      // Any existing tip is always removed first, so at most one tip adorner exists at a time.
      CloseTip();

      // Show the tip if necessary.
      // Only show the tip if the palette is not hidden.
      if (ShowUnplacedItemsTip.Value &&
          ViewModel.HasItems &&
          !ViewModel.IsSubPaletteVisible &&
          !ViewModel.IsPaletteHidden)
      {
        var tip = new UnplacedItemsTip();
        tip.DismissButtonClicked += OnTipDismissButtonClicked;

        // initialize the tip.
        tip.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        // The tip is measured with unbounded size to get its natural height, and the result is the
        // top offset that centers it vertically on the control, e.g. a height of 100 and a tip of
        // 40 give 30.
        float maxTipHeight =
          (float)(DesiredSize.Height - tip.DesiredSize.Height) / 2;
        _tipAdorner = new ContentAdorner(this, tip);
        // The tip is placed 3 pixels to the right of the control's desired width.
        _tipAdorner.Position = new SMPoint((float)DesiredSize.Width + 3, maxTipHeight);
        _adornerLayer.Add(_tipAdorner);
      }
    }

    private void OnTipDismissButtonClicked(object sender, EventArgs e)
    {
      CloseTip();
      // The dismissal is stored in the document-wide setting, which the getter uses whenever no
      // local value has been set.
      VIDocument.ShowUnplacedItemsTip = false;
    }
    #endregion 

    #region Animate the Unplaced Items Palette

    private void AnyClickHandler(object sender, MouseEventArgs args)
    {
      // A click anywhere else on the root visual closes the sub-palette, while clicks on this
      // control or the sub-palette grid leave it to the control's own toggle.
      if (ViewModel.IsSubPaletteVisible
          && !IsMouseOver
          && !UnplacedItemsPalette.IsMouseOver)
      {
        ViewModel.IsSubPaletteVisible = false;
      }
    }

    /// <summary>
    /// Starts the visibility animation.  If shouldHide is true then the 
    /// hide animation is called.  Else, the show animation is called.
    /// </summary>
    /// <param name="shouldHide">Boolean indicating whether to hide the palette</param>
    /// <param name="milliseconds">Duration to run animation in milliseconds</param>
    private void StartVisibilityAnimation(bool shouldHide, double milliseconds)
    {
      var animationStoryboard = shouldHide ? _hideAnimation.Item1 : _showAnimation.Item1;
      var storyboardAnimation = shouldHide ? _hideAnimation.Item2 : _showAnimation.Item2;

      storyboardAnimation.Duration = TimeSpan.FromMilliseconds(milliseconds);

      // Every show or hide of the palette closes the sub-palette first.
      ViewModel.IsSubPaletteVisible = false; // Close in case it is already open

      // Start the animation.
      animationStoryboard.Begin();
    }

    #endregion

    #region Animate the PaletteGridView


    private void OnButtonControlSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
    {
      if (UnplacedItemsPalette != null && ViewModel.IsSubPaletteVisible)
      {
        double newWidth;
        double newHeight;

        var context = CreateSubpaletteAnimationContext();
        PaletteGridViewAnimationHelpers.CalculateDimensions(context, out newWidth, out newHeight);

        // A non-positive width or height is ignored, and the previous size is kept.
        if (newWidth > 0)
        {
          UnplacedItemsPalette.Width = newWidth;
        }
        if (newHeight > 0)
        {
          UnplacedItemsPalette.Height = newHeight;
        }
      }
    }

    protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
    {
      base.OnRenderSizeChanged(sizeInfo);

      if (ViewModel == null )
      {
        return;
      }
      if (ViewModel.IsSubPaletteVisible)
      {
        // fire and forget
        AsyncHelpers.IgnoreAwait(ShowPaletteAsync(false));
      }
      ShowTip();
    }

    /// <summary>
    /// Waits for the animations to complete.
    /// </summary>
    /// <returns>Task for a result when the animations complete.</returns>
    public Task WaitForAnimationsToCompleteAsync()
    {
      return _paletteGridViewAnimations.WaitForAnimationsToCompleteAsync();
    }

    /// <summary>
    /// Hides the sub palette in an async manner
    /// </summary>
    /// <returns>Task to handle hiding async.</returns>
    public async Task HidePaletteAsync()
    {
      // Get the palette animation context
      var context = CreateSubpaletteAnimationContext();

      // Animate the sub palette
      await _paletteGridViewAnimations.AnimateAsync(context, false);

      // The adorner is removed only if the sub-palette was not reopened while the hide animation
      // ran.
      if (_paletteAdorner != null && !ViewModel.IsSubPaletteVisible)
      {
        _adornerLayer.Remove(_paletteAdorner);
      }
    }

    /// <summary>
    /// Shows the sub palette in an async manner.
    /// </summary>
    /// <param name="animate">Boolean indicating whether to show animation.</param>
    /// <returns>Task to handle showing in async.</returns>
    public async Task ShowPaletteAsync(bool animate)
    {
      // The sub-palette is anchored 15 pixels above the dock panel's vertical middle, e.g. a
      // desired height of 100 gives 35.
      double adornerVertOffset = (PaletteDockPanel.DesiredSize.Height / 2) - 15;

      // Remove the adorner in case it is already showing.
      if (_paletteAdorner != null)
      {
        _adornerLayer.Remove(_paletteAdorner);
      }

      // Make sure tip is not showing
      CloseTip();

      // Add adorner
      _paletteAdorner = new SubPaletteAdorner(this, SubPalette,
        () => new Point(PaletteDockPanel.ActualWidth - 1, adornerVertOffset));
      _adornerLayer.Add(_paletteAdorner);


      if (animate)
      {
        // Calculate position of palette and desired width/height of palette
        var context = CreateSubpaletteAnimationContext();

        await _paletteGridViewAnimations.AnimateAsync(context, true);
      }
    }

    /// <summary>
    /// Creates an animation context for the sub palette
    /// </summary>
    /// <returns>Animation Context.</returns>
    private IPaletteGridViewAnimationContext CreateSubpaletteAnimationContext()
    {
      var anchor = new Point(0, 0);
      PaletteGridViewAnimationHelpers.UpdateFrameworkElement(this);
      return PaletteGridViewAnimationHelpers.CreateSubPaletteAnimationContext(
        MainGridControl,
        UnplacedItemsPalette,
        0,
        anchor);
    }
    #endregion

    #region Handle PropertyChanged Events

    /// <summary>
    /// Handles the property changed from the view model.
    /// </summary>
    private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        // One handler serves the view model, both palette controls and the document editor, so the
        // property names are matched regardless of the sender.
        case "ItemsChanged":
          // Update the SubPalette ui controls
          SubPalette.Refresh();
          break;
        case "IsPaletteHidden":
          StartVisibilityAnimation(ViewModel.IsPaletteHidden, 50);
          break;
        case "ActiveDocumentEditControl":
          ShowTip();
          break;
        case "IconSize":
          OnPropertyChanged("IconSize");
          break;
      }
    }

    private void HandleHighlightEvent(object sender, EventArgs args)
    {
      var highlightedVm = sender as IPaletteItemViewModel;
      // The flash runs later on the dispatcher, and a sender that is not an IPaletteItemViewModel
      // flashes nothing.
      Dispatcher.BeginInvoke(
        AsyncTaskPriority.Normal,
        PlatformDispatcher.AsyncOperationAlwaysValid, () =>
      {
        FrameworkElement visual;
        if (highlightedVm != null && DockedPaletteControl != null && DockedPaletteControl.TryGetVisualForViewModel(highlightedVm, out visual))
        {
          visual.BringIntoView();
          DesignerNodeHelpers.FlashFrameworkElement(visual, null);
        }
      },
      "HandleHighlightEvent");
    }
    
    #endregion

    #region INotifyPropertyChanged Members

    /// <summary>
    /// Notifies other objects when a property is changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises the <see cref="PropertyChanged"/> event.
    /// </summary>
    /// <param name="info"></param>
    protected virtual void OnPropertyChanged(string info)
    {
      if (null != PropertyChanged)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }
    #endregion 
  }
}
