using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.SilverlightSupport;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;
using DragDropEffects = System.Windows.DragDropEffects;
using IDataObject = System.Windows.IDataObject;
using DragDrop = NationalInstruments.Core.DragDrop;

namespace NationalInstruments.SourceModel.Designer
{
  #region PlacementTool
  /// <summary>
  /// This tool handles placing elements into the diagram. Generally this tool
  /// is activated when one or more items are clicked in the palette.
  /// </summary>
  public partial class PlacementTool : UserControl, IDesignerTool, IPlacementHelperMasterTool
  {

    #region Public

    /// <summary>
    /// Gets a list of models currently being placed by the tool
    /// </summary>
    public IEnumerable<Element> CurrentElements { get { return PlacementHelper.Elements; } }

    /// <summary>
    /// Gets a list of the actual frameworkelements being placed by the tool
    /// </summary>
    public IEnumerable<FrameworkElement> CurrentVisualElements { get { return PlacementHelper.CurrentVisualElements; } }

    /// <summary>
    /// Gets or sets a value indicating whether the placement is a copy/paste operation.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is copy paste; otherwise, <c>false</c>.
    /// </value>
    public bool IsCopyPaste { get; set; }

    /// <summary>
    /// This continues the placement mode so another element can be placed. This is done
    /// by only finishing the transaction that the placement may have done.
    /// </summary>
    public bool MaintainPlacing
    {
      // Setting this makes a placed status reported through FirePlacementToolRelease go out as
      // PlacedContinue, and it keeps the palette selection instead of clearing it.
      get { return _continuePlacement; }
      set { _continuePlacement = value; }
    }

    /// <summary>
    /// Indicates that the tool is currently placing elements before the mouse button is
    /// pressed.
    /// </summary>
    public bool ManualPlacement { get; set; }

    /// <summary>
    /// This is the dependency property that maintains the active instance of the placement
    /// tool within a designer.
    /// </summary>
    public static readonly DependencyProperty PlacementToolProperty =
        DependencyProperty.RegisterAttached(
          "PlacementTool",
          typeof(PlacementTool),
          typeof(DesignerEditControl),
          new FrameworkPropertyMetadata(
            null,
            FrameworkPropertyMetadataOptions.Inherits ));

    #endregion

    /// <summary>
    /// Backing field for the designer this tool was activated on. While it is null, the
    /// DesignerEditControl property falls back to the designer inherited from the visual tree.
    /// </summary>
    private DesignerEditControl _designerEditControl;
    /// <summary>
    /// Set when the placement came from a drag and drop instead of a mouse move. While it is true,
    /// a drop finishes placement without entering sizing mode.
    /// </summary>
    private bool _dragging;
    ///// <summary>
    ///// This is set to true if this tool is just placed upon the mouse enter event.
    ///// </summary>
    private bool _initiallyPlaced;
    /// <summary>
    /// Holds the most recent mouse position until UpdateMouseMovePosition uses it, which then sets
    /// it back to null so the same position is never applied twice.
    /// </summary>
    private UIPosition _lastMovePosition;
    private PlacementToolState _placementToolState;
    /// <summary>
    /// This is used when placing instanced elements and ensures that I don't cancel
    /// the placement upon mouse leave.
    /// </summary>
    private bool _placingInstancedElements;
    /// <summary>
    /// Guards against attaching the root visual mouse handler more than once when Loaded fires
    /// repeatedly.
    /// </summary>
    private bool _registeredMouseButton;
    /// <summary>
    /// Non-null only while command requery is suspended during placement. Disposing it turns
    /// requery back on, and the null check makes enabling and disabling safe to repeat.
    /// </summary>
    private IDisposable _commandManagerDisable;

    internal DesignerEditControl DesignerEditControl
    {
      // Prefers the designer stored by Activate or by ceding control, so the tool keeps its
      // designer even when it is not in that designer's visual tree.
      get { return _designerEditControl ?? DesignerEditControl.GetDesigner(this); }
      private set { _designerEditControl = value; }
    }

    internal bool Dragging
    {
      set { _dragging = value; }
      get { return _dragging; }
    }

    internal PlacementToolState PlacementState
    {
      set
      {
        _placementToolState = value;
      }
      get { return _placementToolState; }
    }

    internal FrameworkElement RootPanel
    {
      get
      {
        return DesignerEditControl.EditPanel;
      }
    }

    private bool Placed { get; set; }
    internal PlacementHelper PlacementHelper { get; set; }
    private Control PreviousTool { get; set; }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
    public event RoutedEventHandler PlacementToolRelease
    {
      // This event shares the routed NewItemAddedEvent, so its handlers hear the release args
      // raised on the edit panel in FirePlacementToolRelease.
      add { this.AddHandler(DocumentEditControl.NewItemAddedEvent, value); }
      remove { this.RemoveHandler(DocumentEditControl.NewItemAddedEvent, value); }
    }

    public PlacementTool()
    {
      InitializeComponent();
      Loaded += PlacementTool_Loaded;
      Unloaded += PlacementTool_Unloaded;
      // The helper is created here, but its imports are only filled once the tool is loaded into a
      // designer that has a host.
      PlacementHelper = new PlacementHelper(this);

      // Drag and drop setup
      DragDrop.AddPreviewDropHandler(this, HandleDrop);
      DragDrop.AddPreviewDragLeaveHandler(this, HandlePreviewDragLeave);
      DragDrop.SetAllowDrop(this, true);

      // Mouse events
      DesigntimeCanvas.AddPreviewMouseLeftButtonDown(this, HandlePreviewMouseLeftButtonDown);
      DesigntimeCanvas.AddMouseLeave(this, HandleMouseLeave);
      DesigntimeCanvas.AddPreviewMouseLeftButtonUp(this, HandlePreviewMouseLeftButtonUp);

      DesigntimeCanvas.AddMouseEnter(this, HandleMouseEnter);
      DesigntimeCanvas.AddPreviewMouseMove(this, HandlePreviewMouseMove);
      DragDrop.AddDragEnterHandler(this, HandleDragEnter);
      DragDrop.AddPreviewDragOverHandler(this, HandlePreviewDragOver);
    }

    #region Event Handlers

    /// <summary>
    /// This is attached to the root visual with handledEventsToo, so it also sees clicks that other
    /// controls have already handled.
    /// </summary>
    private void HandleAnyMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // This handles canceling the placement if they click on some other area
      // not part of the diagram window. An example is double clicking on the 
      // project explorer. In this case we want to cancel placement. Not doing
      // so allows them to double click on an element to bring up the diagram
      // and then another to activate some new designer.
      if (PlacementState == PlacementToolState.Placing)
      {
        // The helper is cancelled first so that the placed visuals are removed before the tool
        // resets its own state.
        PlacementHelper.CancelPlacement();
        CancelPlacement();
      }
    }

    private void HandleDragEnter(object sender, DragEventArgs e)
    {
      BeginDragPlacement(e.DragPosition, e.Data);
    }

    private void HandleDrop(object sender, DragEventArgs e)
    {
      e.Handled = ProcessDrop(e.DragPosition);
    }

    private void HandleMouseEnter(object sender, MouseEventArgs e)
    {
      DesignerUIHelpers.SetHandled(e, ProcessMouseEnter(new UIPosition(this, e)));
    }

    private void HandleMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
      ProcessMouseLeave();
    }

    private void HandlePreviewDragLeave(object sender, DragEventArgs e)
    {
      ProcessPreviewDragLeave(e.OriginalSource as DependencyObject);
    }

    private void HandlePreviewDragOver(object sender, DragEventArgs e)
    {
    // Tools aren't receiving the drag over event when the event is hit tested properly.
      e.Handled = ProcessPreviewDragOver(e.DragPosition, e.Data);
      // The drop effect is All only when the tool took over the drag. Otherwise None tells the
      // source that a drop is refused here.
      e.Effects = e.Handled ? DragDropEffects.All : DragDropEffects.None;
    }

    private void HandlePreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      e.Handled = ProcessPreviewMouseLeftButtonDown(new UIPosition(this, e));
    }

    private void HandlePreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      e.Handled = ProcessPreviewMouseLeftButtonUp(new UIPosition(this, e));
    }

    private void HandlePreviewMouseMove(object sender, MouseEventArgs e)
    {
      bool handled = ProcessPreviewMouseMove(new UIPosition(this, e));
      DesignerUIHelpers.SetHandled(e, handled);
    }

    #endregion

    #region Methods

    /// <summary>
    /// A mouse move can start a placement when a palette item is selected. The return value reports
    /// whether the tool now owns the mouse.
    /// </summary>
    internal bool ProcessPreviewMouseMove(UIPosition movePosition)
    {
      _lastMovePosition = movePosition;
      // If nothing has been started yet, the first move over the panel starts the placement, so
      // that hovering with a palette item selected makes it appear under the cursor.
      if (!_initiallyPlaced)
      {
        BeginMousePlacement(_lastMovePosition);
      }
      UpdateMouseMovePosition();

      // The move is left unhandled only when nothing is being placed, nothing was just finished,
      // and no helper tool has control.
      if (!_initiallyPlaced && !Placed && PlacementState != PlacementToolState.ControlCeded)
      {
        return false;
      }
      return true;
    }

    private void PlacementTool_Loaded(object sender, RoutedEventArgs e)
    {
      var designerEditControl = DesignerEditControl.GetDesigner(this);
      if (designerEditControl != null)
      {
        var host = DesignerExtensions.GetHost(this);
        if (host != null)
        {
          host.CompositionContainer.SatisfyImportsOnce(PlacementHelper);
        }
      }

      if (!_registeredMouseButton && UIHelpers.RootVisual != null)
      {
        // The last argument, handledEventsToo, lets a click anywhere in the application cancel a
        // pending placement.
        UIHelpers.RootVisual.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(HandleAnyMouseLeftButtonDown), true);
        _registeredMouseButton = true;
      }
    }

    private void PlacementTool_Unloaded(object sender, RoutedEventArgs e)
    {
      if (UIHelpers.RootVisual != null && _registeredMouseButton)
      {
        // The tool removes the handler it attached in Loaded, so an unloaded tool no longer
        // cancels placements.
        UIHelpers.RootVisual.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(HandleAnyMouseLeftButtonDown));
        _registeredMouseButton = false;
      }
    }

    /// <summary>
    /// Resets the state of the placement tool.
    /// </summary>
    private void ResetState()
    {
      // Command requery is turned back on first so that command state is refreshed even if
      // resetting the helper throws.
      EnableCommandManager();

      // Elements that were never committed are removed. Committed elements only have the helper's
      // working state cleared.
      if (!Placed)
      {
        PlacementHelper.CancelPlacement();
      }
      else
      {
        PlacementHelper.ClearVariables();
      }

      Placed = false;
      PlacementState = PlacementToolState.None;
      _initiallyPlaced = false;
      _placingInstancedElements = false;

      // Set the cursor back to an arrow
      Cursor = Cursors.Arrow;
      DesignerUIHelpers.SetForceCursor(this, false);
    }

    /// <summary>
    /// This begins the process of placing one or more elements
    /// </summary>
    /// <param name="elements">The element to place</param>
    /// <param name="uiPosition">The initial location to place it</param>
    /// <returns><see cref="PlacementToolState"/> determining placement status</returns>
    public PlacementToolState BeginManualPlacement(IEnumerable<string> elements, UIPosition uiPosition, 
      Action customMovementAction)
    {
      // The elements are also selected in the palette so that later mouse movement keeps placing
      // the same items.
      ManualPlacement = true;
      DesignerPalette.SetSelectedPaletteElements(elements);

      return BeginPlacement(elements, uiPosition, customMovementAction);
    }

    /// <summary>
    /// Begins placement of a single element
    /// </summary>
    /// <param name="element">A model element to place</param>
    /// <param name="uiPosition">The position to place it at</param>
    /// <returns>A <see cref="PlacementToolState"/> value, defining the placement state</returns>
    public PlacementToolState BeginPlacement(Element element, UIPosition uiPosition)
    {
      return BeginPlacement(element, uiPosition, null);
    }

    /// <summary>
    /// Begins placement of a single element
    /// </summary>
    /// <param name="element">A model element to place</param>
    /// <param name="uiPosition">The position to place it at</param>
    /// <param name="customMovementAction"></param>
    /// <returns>A <see cref="PlacementToolState"/> value, defining the placement state</returns>
    public PlacementToolState BeginPlacement(Element element, UIPosition uiPosition, 
      Action customMovementAction)
    {
      // Instanced placement survives mouse leave. See ProcessMouseLeave and
      // ProcessPreviewDragLeave.
      _placingInstancedElements = true;
      return BeginPlacement(new[] { element }, uiPosition, customMovementAction);
    }

	/// <summary>
    /// This cancels the placement mode when the user has pressed the Escape key on the keyboard.
	/// </summary>
	public void CancelPlacement()
	{
    // A helper tool that has control is told to cancel first. It reports back through
    // PlacementHelperToolCanceled, which resets this tool.
    if (PlacementState == PlacementToolState.ControlCeded)
    {
      // This calls Placed() on the containing tool which should cause this
      // tool to be disposed of.
      _activeHelperTool.Cancel();
    }
    
    // Does nothing when nothing is being placed, so calling it twice fires only one Cancelled
    // release.
    if (PlacementState != PlacementToolState.None)
    {
		  PlacementHelper.CancelPlacement();
      Dragging = false;
      IsCopyPaste = false;
      ManualPlacement = false;
      Placed = false;
		  ResetState();
		  FirePlacementToolRelease(PlacementStatus.Cancelled);
		  // The state is set again after the event is fired, so placement stays off even if a
		  // listener started a new one.
		  PlacementState = PlacementToolState.None;
	  }
  }

    /// <summary>
    /// Finishes placing the elements at the given position.
    /// </summary>
    /// <param name="uiPosition">The final position of the elements</param>
    public void EndPlacement(UIPosition uiPosition)
    {
      // Placed is set before ResetState so that the reset keeps the finished elements instead of
      // cancelling them.
      ManualPlacement = false;
      PlacementHelper.EndPlacement(uiPosition);
      Placed = true;
      ResetState();
    }

    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Can't use the base type because Silverlight requires the child type")]
    public static PlacementTool GetPlacementTool(FrameworkElement source)
    {
      return source == null
        ? null
        : source.GetInheritedValue(PlacementToolProperty) as PlacementTool;
    }

    private bool InX3VIDocument
    {
      get
      {
        // Each step of the chain is checked for null because this can run before a source file is
        // loaded.
        return DesignerEditControl != null
          && DesignerEditControl.SourceFile != null
          && DesignerEditControl.SourceFile.MainDefinition != null
          && DesignerEditControl.SourceFile.MainDefinition.OverridingModelDefinitionType == "X3VIDocument";
      }
    }

    /// <summary>
    /// Used to paste in a merge script.
    /// </summary>
    /// <param name="mergeScript"></param>
    /// <param name="position"></param>
    public void PasteMergeScript(MergeScript mergeScript, UIPosition position)
    {
      // The flag is only raised while the paste runs, so that anything the helper does in between,
      // such as beginning a placement, treats the operation as a paste.
      IsCopyPaste = true;
      PlacementHelper.PasteMergeScript(mergeScript, position);
      IsCopyPaste = false;
    }


    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
    private void DisableCommandManager()
    {
      // Only one suspension token is kept at a time. A second call while one is active does
      // nothing, so one EnableCommandManager call always undoes it.
      if (_commandManagerDisable == null)
      {
        _commandManagerDisable = CommandExtensions.BeginIgnoreInvalidateRequery();
      }
    }

    private void EnableCommandManager()
    {
      if (_commandManagerDisable != null)
      {
        _commandManagerDisable.Dispose();
        _commandManagerDisable = null;
      }
    }

    /// <summary>
    /// Builds element models from the palette item strings, then goes on as for model elements.
    /// </summary>
    internal PlacementToolState BeginPlacement(IEnumerable<string> elements, UIPosition uiPosition, 
      Action customMovementAction)
    {
      return BeginPlacement(PlacementHelper.CreateNodesFromItemStrings(elements), uiPosition, customMovementAction);
    }

    /// <summary>
    /// This starts the process of placing multiple elements into the diagram
    /// </summary>
    /// <param name="elements">The elements to place</param>
    /// <param name="uiPosition">The initial position to place them</param>
    internal PlacementToolState BeginPlacement(IEnumerable<Element> elements, UIPosition uiPosition, 
      Action customMovementAction)
    {
      // Each placement runs in its own async transaction owned by the helper, so the whole
      // placement is one undoable step. If adding the elements fails, the transaction is ended
      // below.
      var editControl = DesignerEditControl.GetDesigner(this);

      var transaction = PlacementHelper.TransactionManager.BeginAsyncTransaction("Placement Transaction", PlacementHelper);
      // The tag is added only once per transaction, because the transaction may be reused while
      // placement continues.
      if (InX3VIDocument && transaction.GetTag("X3DoUnsnapSnap") == null)
      {
        transaction.AddTag(new BasicTag("X3DoUnsnapSnap"));
      }

      // With no position given, the placement starts at the edit panel's origin (0, 0).
      if (uiPosition == null)
      {
        uiPosition = new UIPosition(editControl.EditPanel, new Point(0.0, 0.0));
      }

      // Clear out any old uipositions and placement elements.
      PlacementHelper.ClearVariables();

      // The designer is focused so that keys such as Escape reach this placement.
      DesignerEditControl.GetDesigner(this).Focus();

      PlacementHelper.CustomMovementAction = customMovementAction;

      var wasSuccessful = PlacementHelper.AddParsedElementsToDiagram(elements, uiPosition);

      if (wasSuccessful)
      {
        // We only want to deselect everything if we were successful in adding. I.E. if we are doing
        // a copy/paste from a project explorer to another designer and the copied item is not a valid
        // item for the target designer we don't want to deselect the previous placed items. 
        var selectionTool = SelectionTool.GetSelectionTool(this);
        if (selectionTool != null)
        {
          selectionTool.DeselectAll();
        }

        var helperTool = PlacementHelper.FindHelperTool(PlacementHelper.Elements);
        // Pastes never hand over to a helper tool. They always go through the normal placement
        // path.
        if (!IsCopyPaste && helperTool != null)
        {
          CedeControlToCustomPlacementTool(helperTool, DesignerNodeHelpers.GetModelForVisual(helperTool as FrameworkElement));
        }
        else
        {
          PlacementHelper.BeginPlacement(uiPosition);
          // The state only moves to Placing if the helper actually has elements and no other
          // state, such as Sizing, is already set.
          if (PlacementState == PlacementToolState.None && PlacementHelper.Elements.Any())
          {
            PlacementState = PlacementToolState.Placing;
          }

          // Command requery is held off while elements follow the mouse, and turned back on when
          // placement ends or control is ceded.
          DisableCommandManager();

          _initiallyPlaced = true;

          // When the element starts out resizable, the cursor shows the resize axis before the
          // first click.
          var beginSizeDirection = PlacementHelper.DetermineInitialResizeCursorDirection();
          switch (beginSizeDirection)
          {
            case ResizeDirection.Vertical:
              Cursor = Cursors.SizeNS;
              DesignerUIHelpers.SetForceCursor(this, true);
              break;
            case ResizeDirection.All:
              Cursor = Cursors.SizeNWSE;
              DesignerUIHelpers.SetForceCursor(this, true);
              break;
            default:
              Cursor = Cursors.Arrow;
              DesignerUIHelpers.SetForceCursor(this, false);
              break;
          }
        }
      }
      else if (PlacementHelper.TransactionManager.ActiveTransactionOwner == PlacementHelper)
      {
        PlacementHelper.TransactionManager.EndAsyncTransaction(PlacementHelper, true);
      }
      // Returns the backing field, which CedeControlToCustomPlacementTool may have changed to
      // ControlCeded.
      return _placementToolState;
    }

    /// <summary>
    /// Fire the event letting everyone know that we've done a placement.
    /// </summary>
    /// <param name="status"></param>
    /// <param name="elements"></param>
    internal void FirePlacementToolRelease(PlacementStatus status, IEnumerable<UIElement> elements)
    {
      EnableCommandManager();

      // With MaintainPlacing set, Placed becomes PlacedContinue and the palette selection is kept,
      // so the same items can be placed again.
      if (status == PlacementStatus.Placed && MaintainPlacing)
      {
        status = PlacementStatus.PlacedContinue;
      }

      // If we are not maintaining placement we need to deselect the items from the palette.
      if (!MaintainPlacing)
      {
        DesignerPalette.SetSelectedPaletteElements(new List<string>());
      }

      DesignerEditControl tool = DesignerEditControl;
      var editPanel = tool.EditPanel;

      // Only visible framework elements are passed to the event args. Every item is still notified
      // in the loop below.
      var element = elements.Where<UIElement>(e => e.Visibility == Visibility.Visible).OfType<FrameworkElement>();
      ICompletedTransaction completedTransaction = null;
      // A cancelled placement carries no transaction. Otherwise the helper's last transaction is
      // handed over once and then cleared, so it is never reported twice.
      if (status != PlacementStatus.Cancelled)
      {
        completedTransaction = PlacementHelper.LastCompletedTransaction;
        PlacementHelper.LastCompletedTransaction = null;
      }
      var args = new PlacementReleaseEventArgs(editPanel, element, status, completedTransaction) {IsPaste = IsCopyPaste};

      // this is done to get around an issue with the dropdown. When the 
      // dropdown already has a selection, the OnSelectionChanged raises first,
      // then the mouse release event, and since the palette has an instance
      // set there it will attempt to place it. By waiting until the next time
      // the dispatcher is idle it processes the OnSelectionChanged first,
      // then this event and then nothing should be held on to in the palette.
      Dispatcher.BeginInvoke(() => editPanel.RaiseEvent(args));

      foreach (var item in elements)
      {
        var notify = item as IPlacementNotify;
        if (notify != null)
        {
          notify.Placed(args);
        }

        var itemNotify = DesignerNodeHelpers.GetModelForVisual(item) as IPlacementNotify;
        if (itemNotify != null)
        {
          itemNotify.Placed(args);
        }
      }
    }

    /// <summary>
    /// Begins dragging new elements.
    /// </summary>
    /// <param name="position"></param>
    /// <param name="dataObject"></param>
    internal void BeginDragPlacement(UIPosition position, IDataObject dataObject)
    {
      // A drag that enters again during a placement is ignored, so elements are not created twice.
      if (_initiallyPlaced)
      {
        return;
      }

      var designerEditControl = DesignerEditControl.GetDesigner(this);

      if (designerEditControl == null) return;
      // Don't do anything if the designer is the same as the drag drop source.
      if (dataObject.GetDataPresent("DesignerID"))
      {
        var id = dataObject.GetData("DesignerID") as string;
        if (id != null && id == designerEditControl.UniqueId)
        {
          return; // This drag originated in a designer containing this tool instance.
        }
      }

      // Exit if the drag event we got is not something we know.
      var hitPanel = DesignerNodeHelpers.PanelFromPosition(RootPanel, position);
      if (hitPanel == null)
      {
        return;
      }

      Collection<string> items = new Collection<string>();

      var info = DragInformation.ExtractDragInformation(dataObject);
      if (info != null)
      {
        if (info.DragAction == DragAction.Placement)
        {
          // This is a drag from the palette
          foreach (var placementItem in info.XmlElements)
          {
            items.Add(placementItem);
          }
        }
        else
          if (info.DragAction == DragAction.Movement && !info.OriginatingDesignerIdentifier.Equals(designerEditControl.UniqueId))
        {// Drag from the explorer tree.
          foreach (var placementItem in info.XmlElements)
          {
            items.Add(placementItem);
          }
        }
        if (items.Count() > 0)
        {
          Dragging = true;
          BeginPlacement(items, position, null);
        }
      }
    }

    /// <summary>
    /// Processes the MouseLeftButtonDown event for this tool.
    /// </summary>
    /// <param name="position">The position as determined by the delegate.</param>
    internal bool ProcessPreviewMouseLeftButtonDown(UIPosition position)
    {
      if (PlacementState != PlacementToolState.None)
      {
        FinishPlacementOrStartSizing(position);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Processes the MouseLeftButtonUp event.
    /// </summary>
    /// <param name="position"></param>
    internal bool ProcessPreviewMouseLeftButtonUp(UIPosition position)
    {
      // A button release finishes the placement only while sizing, or during a drag and drop where
      // the drop arrives as a mouse release.
      var allowDrop = PlacementState == PlacementToolState.Placing && DragDrop.InDragDrop;
      if (PlacementState == PlacementToolState.Sizing || allowDrop)
      {
        if (allowDrop)
        {
          // Dragging is set so that FinishPlacementOrStartSizing ends the placement instead of
          // starting to size.
          Dragging = true;
        }
        FinishPlacementOrStartSizing(position);
        Dragging = false;
        return true;
      }
      return false;
    }

    internal void UpdateMouseMovePosition()
    {
      if (_lastMovePosition != null)
      {
        if (PlacementState == PlacementToolState.Sizing)
        {
          PlacementHelper.SizePlacementMove(_lastMovePosition);
        }
        else
        {
          // After a placement is committed, further mouse moves must not carry the committed
          // elements along.
          if (!Placed)
          {
            PlacementHelper.MovePlacement(_lastMovePosition);
          }
        }
      }
      _lastMovePosition = UIPosition.InvalidPosition;
    }

    internal void ManualMouseMovePosition(UIPosition pos)
    {
      PlacementHelper.MovePlacement(pos);
    }

    /// <summary>
    /// Processes the drop of a file from a drag and drop source.
    /// </summary>
    /// <param name="position"></param>
    internal bool ProcessDrop(UIPosition position)
    {
      // If we are placing elements we need to finish the placement by the drop.
      if (PlacementState != PlacementToolState.None)
      {
        FinishPlacementOrStartSizing(position);
        Dragging = false;
        IsCopyPaste = false;
        return true;
      }
      return false;
    }

    internal bool ProcessMouseEnter(UIPosition position)
    {
      // Entering with a drag still marked active means that the earlier drag left without
      // dropping, so it is cancelled before the mouse placement starts.
      if (Dragging)
      {
        Dragging = false;
        ResetState();
        FirePlacementToolRelease(PlacementStatus.Cancelled);
      }

      if (PlacementState != PlacementToolState.Sizing)
      {
        BeginMousePlacement(position);
      }

      return _initiallyPlaced || 
        Placed || 
        PlacementState == PlacementToolState.ControlCeded;
    }

    internal void ProcessMouseLeave()
    {
      // Leaving the panel cancels a palette placement, but not an instanced placement or a resize
      // that is in progress.
      if (!_placingInstancedElements && PlacementState != PlacementToolState.Sizing)
      {
        ResetState();
      }
    }

    internal void ProcessPreviewDragLeave(DependencyObject source)
    {
      if (!_placingInstancedElements)
      {
        var dec = DesignerEditControl.GetDesigner(this);

        // The placement is only reset when the drag really leaves the edit panel. A leave event
        // raised while moving between children of the panel is ignored.
        if (source == null || !PlatformSupport.IsAncestorOf(dec.EditPanel, source))
        {
          ResetState();
          if (Dragging)
          {
            Dragging = false;
            FirePlacementToolRelease(PlacementStatus.Cancelled);
          }
        }
      }
    }

    /// <summary>
    /// Processes the preview drag over event.
    /// </summary>
    /// <remarks>
    /// This must be done because this tool isn't actually in the element tree, 
    /// but instead is merely in the list of tools. Therefore it never receives
    /// these events unless manually routed.
    /// </remarks>
    /// <param name="position"></param>
    /// <param name="data"></param>
    internal bool ProcessPreviewDragOver(UIPosition position, IDataObject data)
    {
      bool handled = false;
      BeginDragPlacement(position, data);
      if (_initiallyPlaced)
      {
        if (PlacementState == PlacementToolState.Sizing)
        {
          PlacementHelper.SizePlacementMove(position);
        }
        else
        {
          if (!Placed)
          {
            PlacementHelper.MovePlacement(position);
          }
        }

        handled = true;
      }
      return handled;
    }

    /// <summary>
    /// This begins the placement process if the mouse moves into this
    /// tool and there is an selected element in the Palette.
    /// </summary>
    /// <param name="position"></param>
    private void BeginMousePlacement(UIPosition position)
    {
      // Exit if we've already got an item started.
      if (_initiallyPlaced)
      {
        return;
      }

      var hitPanel = DesignerNodeHelpers.PanelFromPosition(RootPanel, position);
      if (hitPanel == null)
      {
        return;
      }

      // Starting a mouse placement.
      var placementElements = DesignerPalette.GetSelectedPaletteElements();
      // Mouse placement goes ahead if either the palette has a selection or the helper still holds
      // elements.
      if (placementElements.Any() ||
        PlacementHelper.Elements.Any())
      {
        Dragging = false;

        BeginPlacement(placementElements, position, null);
      }
    }

    /// <summary>
    /// If we determine that there is only one element being placed and
    /// it implements IPlacementHelperTool, we give control of the drag and
    /// drop process until it is sized or cancelled.
    /// </summary>
    /// <param name="helperTool">The tool that we we are passing control to</param>
    /// <param name="node">The node that is managed by the helper tool.
    /// </param>
    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "node", Justification = "TODO")]
    private void CedeControlToCustomPlacementTool(IPlacementHelperTool helperTool, Element node)
    {
      var helperElement = helperTool as FrameworkElement;
      if (helperTool == null || helperElement == null)
      {
        return;
      }

      IDesignerTool cededTool = helperTool.ToolHelperSetup(DesignerNodeHelpers.GetModelForVisual(helperElement), helperElement, this);

      var editControl = DesignerEditControl.GetDesigner(this);
      if (cededTool == null || editControl == null)
      {
        return;
      }

      // Placed is set so that ResetState and the reset paths do not cancel elements the helper
      // tool now owns.
      Placed = true; // So we don't call CancelPlacement.
      DesignerEditControl = editControl;
      PlacementState = PlacementToolState.ControlCeded;

      EnableCommandManager();

      // The current tool is saved so that PlacementHelperToolFinished can put it back.
      PreviousTool = editControl.ActiveTool;
      editControl.ActiveTool = (Control)cededTool;
      _activeHelperTool = (IPlacementTool)cededTool;
    }

    /// <summary>
    /// We need to determine whether we finish the placement or if we should
    /// enter sizing mode. This method handles making that decision either when
    /// the left mouse button is pressed to begin sizing or upon a drop event
    /// to finalize the placement.
    /// </summary>
    private void FinishPlacementOrStartSizing(UIPosition uiPosition)
    {
      IsCopyPaste = false;
      if (PlacementState == PlacementToolState.Sizing)
      {
        PlacementHelper.EndSizePlacement(uiPosition);
        Placed = true;
        ResetState();
        return;
      }
      // A drag always ends in a plain placement. Only click placement of resizable elements enters
      // sizing mode.
      bool sizing = PlacementHelper.ShouldSizePlace() && !Dragging;
      if (sizing)
      {
        // The elements are moved to the click point first, so that sizing starts from where the
        // button went down.
        PlacementHelper.MovePlacement(uiPosition);
        // This updates the new user mouse position
        ResizeDirection sizeDirection = PlacementHelper.StartSizePlacement(uiPosition);
        if (sizeDirection == ResizeDirection.All)
        {
          Cursor = Cursors.SizeNWSE;
        }
        else
        {
          Cursor = Cursors.SizeNS;
        }
        PlacementState = PlacementToolState.Sizing;
        DesignerUIHelpers.SetForceCursor(this, true);
      }
      else
      {
        EndPlacement(uiPosition);
      }
    }

    /// <summary>
    /// When finished, this fires the release event so that other
    /// tools can respond.
    /// </summary>
    /// <remarks>
    /// If the mouse wasn't browsing, then we don't want this tool to let go when the 
    /// button is released.
    /// </remarks>
    private void FirePlacementToolRelease(PlacementStatus status)
    {
      FirePlacementToolRelease(status, new Collection<UIElement>());
    }

    #region IPlacementHelperMasterTool

    private IPlacementTool _activeHelperTool;
    private bool _continuePlacement;

    /// <summary>
    /// Sets the tool that is actively placing elements due to a helper tool.
    /// </summary>
    public void PlacementHelperToolFinished()
    {
      this.PlacementHelperToolFinished(Enumerable.Empty<UIElement>());
    }

    /// <summary>
    /// Sets the tool that is actively placing elements due to a helper tool.
    /// </summary>
    public void PlacementHelperToolCanceled()
    {
      this.PlacementHelperToolFinished(Enumerable.Empty<UIElement>(), false);
    }

    /// <summary>
    /// Sets the tool that is actively placing elements due to a helper tool.
    /// </summary>
    public void PlacementHelperToolFinished(IEnumerable<UIElement> elements)
    {
      this.PlacementHelperToolFinished(elements, true);
    }

    private void PlacementHelperToolFinished(IEnumerable<UIElement> elements, bool success)
    {
      // Placed follows success so that ResetState keeps a finished placement and cancels a failed
      // one.
      Placed = success;

      if (this.DesignerEditControl != null)
      {
        PlacementState = PlacementToolState.None;
        _activeHelperTool = null;
        this.DesignerEditControl.ActiveTool = PreviousTool;
        if (success)
        {
          this.PlacementHelper.FinishPlacement();
        }
        else
        {
          this.PlacementHelper.CancelPlacement();
        }
        
        // The release is fired later through the dispatcher, after the previous tool is back and
        // the state has been reset.
        this.Dispatcher.BeginInvoke(() => FirePlacementToolRelease(PlacementStatus.HelperToolFinished, elements));

        ResetState();
      }
    }

    #endregion

    #endregion

    #region IDesignerTool Members

    public void Activate(DesignerEditControl designer, Panel designerPanel, bool isAggregate)
    {
      designer.SetValue(PlacementToolProperty, this);
      DesignerEditControl = designer;

      // Corner case where the tool gets ceded and then there's a switch to another designer.
      if (this.PlacementState == PlacementToolState.ControlCeded)
      {
        this.PlacementState = PlacementToolState.None;
        this.FirePlacementToolRelease(PlacementStatus.Cancelled);
      }
    }

    public void Deactivate(DesignerEditControl designer, bool designerDeactivate, IDesignerTool replacementTool)
    {
      // While a helper tool has control, the property is kept so the helper can still find this
      // tool.
      if (PlacementState != PlacementToolState.ControlCeded)
      {
        if (PlacementState != PlacementToolState.None)
        {
          ResetState();
        }
        designer.SetValue(PlacementToolProperty, null);
      }
    }

    public bool IsEditTool { get { return true; } }

    public bool IsModalTool { get { return false; } }

    public void CancelPendingOperations()
    {
      var selectedElements = DesignerPalette.GetSelectedPaletteElements();
      if (selectedElements != null && selectedElements.Count() > 0)
      {
        DesignerPalette.SetSelectedPaletteElements(new List<string>());
        FirePlacementToolRelease(PlacementStatus.Cancelled, new List<UIElement>());
      }
    }

    public FrameworkElement Child
    {
      get { return ToolContent.Children.OfType<FrameworkElement>().FirstOrDefault(); }
      // The tool holds at most one child. Setting null removes the current child.
      set
      {
        ToolContent.Children.Clear();
        if (value != null)
        {
          ToolContent.Children.Add(value);
        }
      }
    }

    public bool UseCustomEventRouting { get { return true; } }
    #endregion
  }
  #endregion
}
