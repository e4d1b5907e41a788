using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Annotations;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using static NationalInstruments.Restricted.EnumerableExtensions;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.HtmlVI.SourceModel;
using FlexiblePanelModel = NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutModel;

namespace NationalInstruments.HtmlVI.Design
{
  /// <summary>
  /// A class to manage showing and hiding an HTML panel container resize thumb.
  /// </summary>
  public class FlexibleResizeThumbManager : IResizeThumbManager, IInteractiveTransactionOwner, IModelObserver
  {
    private IActiveTransaction _updateTransaction;
    private IDisposable _hiddenAdornersLock;
    private UIPosition _startPosition;
    private SMPoint _startDragPoint;
    private List<float> _dragStartWidths = new List<float>();
    private PanelLayoutContainerResizeThumb _resizeThumb;
    private bool _dragging;
    private FrameworkElement _leftSideView;
    private FrameworkElement _rightSideView;
    private int _leftChildIndex;
    private int _rightChildIndex;
    PanelLayoutControlViewModel _ownerViewModel;

    /// <summary>
    /// Assigning a new lock disposes the old one. Assigning null, as on drag completion, restores
    /// the hidden adorners.
    /// </summary>
    private IDisposable HiddenAdornersLock
    {
      get { return _hiddenAdornersLock; }
      set
      {
        _hiddenAdornersLock?.Dispose();
        _hiddenAdornersLock = value;
      }
    }

    /// <summary>
    /// Determines if this Thumb manager will handle the mouse down and starts
    /// dragging the set of container borders. Passing out the
    /// PanelLayoutControlViewModel owning the set of container borders.
    /// </summary>
    /// <param name="hitTest">The DesignerHitTest containing information about the position.</param>
    /// <param name="resizeThumb">The ResizeThumb being drawn that the manager is in charge of.</param>
    /// <param name="parentViewModel">The PanelLayoutControlViewModel owns all the containers showing the borders.</param>
    /// <returns>bool stating if we will handle this mouse down.</returns>
    public bool TryDrawResizeThumb(
      DesignerHitTest hitTest,
      PanelLayoutContainerResizeThumb resizeThumb,
      out PanelLayoutControlViewModel parentViewModel)
    {
      PlatformVisual visual = hitTest.BestVisual();
      int childIndex;
      // The gap test runs first; hovering inside a container is the fallback.
      if (IsMouseOverGapBetweenContainers(visual, hitTest.Position, out childIndex, out parentViewModel))
      {
        DrawResizeThumb(resizeThumb, parentViewModel, childIndex);
        return true;
      }

      var containerViewModel = hitTest.BestViewModel() as HtmlFlexibleLayoutContainerViewModel;
      if (IsMouseOverContainer(containerViewModel, hitTest.BestVisual(), hitTest.Position, out childIndex, out parentViewModel))
      {
        DrawResizeThumb(resizeThumb, parentViewModel, childIndex);
        return true;
      }

      HideContainerResizeThumb();
      return false;
    }

    /// <summary>
    /// Determines if the mouse is over a gap between the 2 HTML containers in a flex panel.
    /// </summary>
    internal bool IsMouseOverGapBetweenContainers(PlatformVisual visual, UIPosition position, out int childIndex, out PanelLayoutControlViewModel parentViewModel)
    {
      childIndex = -1;
      parentViewModel = null;
      if (visual == PlatformVisual.NullVisual)
        return false;
      var htmlContentPresenter = VisualTreeWalker.FindAncestorOfType<HtmlContentPresenter>(visual);
      var groupViewModel = htmlContentPresenter?.GetValue(ViewModelBase.ViewModelProperty) as HtmlFlexibleLayoutGroupViewModel;
      // A gap needs at least two children.
      if (groupViewModel != null && groupViewModel.ChildViewModels.HasMoreThanOrExactly(2))
      {
        ModelPosition desiredMousePosition = DesignerSurfaceProperties.GetAsModelPosition(position, htmlContentPresenter);
        var modelWrappers = ((FlexiblePanelModel)groupViewModel.Model).Components.OfType<HtmlFlexibleLayoutWrapperModel>();

        // Mouse coordinates are taken once, relative to the first wrapper, and compared against
        // every container. The index returned is that of the wrapper to the right of the gap.
        var previousWrapperModel = modelWrappers.First();
        var desiredMousePoint = desiredMousePosition.GetPosition(previousWrapperModel);
        int modelIndex = 0;
        foreach (var modelWrapper in modelWrappers)
        {
          // Each wrapper's first child must be a container model, or this cast throws.
          var containerModel = (HtmlFlexibleLayoutContainerModel)modelWrapper.Children.First();
          // Is our mouse over the gap?
          if ((desiredMousePoint.Y >= (containerModel.Top - containerModel.Margin.Top))
            && (desiredMousePoint.Y <= containerModel.Bounds.Bottom + containerModel.Margin.Bottom)
            && (desiredMousePoint.X >= previousWrapperModel.Bounds.Right - containerModel.Margin.Right)
            && (desiredMousePoint.X <= containerModel.Left + containerModel.Margin.Left))
          {
            childIndex = modelIndex;
            parentViewModel = groupViewModel;
            return true;
          }
          modelIndex += 1;
          previousWrapperModel = modelWrapper;
        }
      }
      return false;
    }
    /// <summary>
    /// Determines if the mouse is over the given HtmlContainerViewModel.
    /// </summary>
    internal bool IsMouseOverContainer(HtmlFlexibleLayoutContainerViewModel containerViewModel, PlatformVisual visual, UIPosition position,
      out int childIndex, out PanelLayoutControlViewModel parentViewModel)
    {
      childIndex = -1;
      parentViewModel = null;
      if (containerViewModel == null || !containerViewModel.IsSelectable(visual))
      {
        return false;
      }

      // These casts rely on the container, then wrapper, then group hierarchy.
      var wrapperViewModel = (HtmlFlexibleLayoutWrapperViewModel)containerViewModel.ParentViewModel;
      var groupViewModel = (HtmlFlexibleLayoutGroupViewModel)wrapperViewModel.ParentViewModel;
      var model = groupViewModel.Model;

      if (groupViewModel.ChildViewModels.HasMoreThanOrExactly(2))
      {
        ModelPosition desiredMousePosition = DesignerSurfaceProperties.GetAsModelPosition(position, wrapperViewModel.View);
        var point = desiredMousePosition.Point;
        var modelIndex = model.Components.IndexOf(wrapperViewModel.Model);
        // The right half of a container targets the gap on its right, and the left half targets
        // the gap on its left. Example with 3 wrappers: the right half of index 2 gives min(3, 2)
        // = 2.
        if (point.X > wrapperViewModel.Bounds.Width / 2)
          modelIndex = Math.Min(modelIndex + 1, model.Components.Count() - 1);
        childIndex = modelIndex;
        parentViewModel = groupViewModel;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Draws the set of thumbs between 2 Html Containers inside a flex panel.
    /// </summary>
    /// <param name="resizeThumb">The thumb to be drawn.</param>
    /// <param name="parentViewModel">The HtmlFlexibleLayoutGroupViewModel of the flex panel.</param>
    /// <param name="childIndex">The end index of the panel that will be adjusted.</param>
    internal void DrawResizeThumb(PanelLayoutContainerResizeThumb resizeThumb, PanelLayoutControlViewModel parentViewModel, int childIndex)
    {
      // Moving to another panel first detaches the handlers and observer registered on the
      // previous one.
      if (!ReferenceEquals(parentViewModel, _ownerViewModel))
      {
        HideContainerResizeThumb();
      }

      // When the thumb is already shown, its handlers and observer are already attached, so only
      // the gap it follows changes. Calling SetThumbManagerState again would subscribe them twice.
      if (resizeThumb.Visibility == Visibility.Visible)
      {
        if (_rightChildIndex != childIndex)
        {
          SetChildIndexState(childIndex);
        }
        UpdateResizeThumbPositionAndSize();
        return;
      }
      SetThumbManagerState(resizeThumb, parentViewModel, childIndex);
      _resizeThumb.Visibility = Visibility.Visible;
      UpdateResizeThumbPositionAndSize();
    }

    /// <summary>
    /// Updates the resize thumb's position and size to match the set of containers.
    /// </summary>
    private void UpdateResizeThumbPositionAndSize()
    {
      const double additionalHeight = 10;
      const double minContainerResizeThumbWidth = 5;
      var adornerDecorator = AdornerHelper.GetAdornerDecorator(_resizeThumb);
      var visualBoundingRect = UIHelpers.GetVisualBoundingRect(_leftSideView, adornerDecorator);
      var visualBoundingRectRight = UIHelpers.GetVisualBoundingRect(_rightSideView, adornerDecorator);
      double zoom = _ownerViewModel.EditControl.WindowZoom;
      // The thumb reaches additionalHeight above and below the taller of the two containers. Its
      // width is at least 5 even when the gap is zero. Both sizes are divided by the window zoom.
      // Example: heights 100 and 80 at zoom 2 give a height of (100 + 20) / 2 = 60.
      Canvas.SetTop(_resizeThumb, visualBoundingRectRight.Top - additionalHeight);
      Canvas.SetLeft(_resizeThumb, visualBoundingRect.Right);
      // Adding the 20 because we are adding additional height for the thumb to make it easier to find the edge
      _resizeThumb.Height = (Math.Max(visualBoundingRect.Height, visualBoundingRectRight.Height) + 2 * additionalHeight) / zoom;
      _resizeThumb.Width = Math.Max(minContainerResizeThumbWidth, visualBoundingRectRight.Left - visualBoundingRect.Right) / zoom;
      _resizeThumb.InvalidateParentArrange();
    }

    /// <summary>
    /// Hides the resize thumb if it is visible.
    /// </summary>
    internal void HideContainerResizeThumb()
    {
      if (_resizeThumb == null || _resizeThumb.Visibility == Visibility.Collapsed)
      {
        return;
      }
      _resizeThumb.Visibility = Visibility.Collapsed;
      ClearThumbManagerState();
    }

    /// <summary>
    /// We don't need to dynamically build this set of state values,
    /// since we have a known layout and size for the thumb and the
    /// containers it is attached to.
    /// </summary>
    private void SetThumbManagerState(PanelLayoutContainerResizeThumb resizeThumb, PanelLayoutControlViewModel parentForResize, int childIndex)
    {
      // The thumb and owner must not be swapped while a drag is using them.
      if (_dragging)
        return;
      _resizeThumb = resizeThumb;
      _resizeThumb.DragDelta += HandleDragDelta;
      _resizeThumb.DragStarted += HandleDragStarted;
      _resizeThumb.DragCompleted += HandleDragCompleted;

      _ownerViewModel = parentForResize;
      _ownerViewModel.NotificationManager.AddObserver(_ownerViewModel.Model, this);
      _ownerViewModel.EditControl.EditControl.PropertyChanged += HandleEditorPropertyChanged;
      SetChildIndexState(childIndex);
    }

    private void HandleEditorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The cached positions no longer fit after a zoom change, so the thumb is hidden until it is
      // drawn again.
      if (e.PropertyName == "ControlZoomValue" && _resizeThumb != null && _resizeThumb.Visibility == Visibility.Visible)
        HideContainerResizeThumb();
    }

    /// <summary>
    /// Sets the child views and child indexes as appropriate.
    /// </summary>
    private void SetChildIndexState(int childIndex)
    {
      // Index 0 has no left neighbour, so it maps to the gap between children 0 and 1. The left
      // index is always the right index minus one.
      if (childIndex == 0)
      {
        childIndex = 1;
      }
      _rightChildIndex = childIndex;
      _leftChildIndex = childIndex - 1;
      _leftSideView = GetContainerFromIndex(_ownerViewModel, _leftChildIndex);
      _rightSideView = GetContainerFromIndex(_ownerViewModel, _rightChildIndex);
    }

    private void ClearThumbManagerState()
    {
      // During a drag the state is kept, so a hide only collapses the thumb.
      if (_dragging)
        return;
      _rightSideView = null;
      _leftSideView = null;
      _rightChildIndex = -1;
      _leftChildIndex = -1;
      _resizeThumb.DragDelta -= HandleDragDelta;
      _resizeThumb.DragStarted -= HandleDragStarted;
      _resizeThumb.DragCompleted -= HandleDragCompleted;
      _resizeThumb = null;
      _ownerViewModel.NotificationManager.RemoveObserver(_ownerViewModel.Model, this);
      _ownerViewModel.EditControl.EditControl.PropertyChanged -= HandleEditorPropertyChanged;
      if (!_dragging)
        _ownerViewModel = null;
    }

    private void HandleDragStarted(object sender, DragStartedEventArgs e)
    {
      HandleDragStartedCore(UIPosition.GetCurrentMousePosition(_ownerViewModel.EditControl.View));
    }
    private void HandleDragDelta(object sender, DragDeltaEventArgs e)
    {
      var position = UIPosition.GetCurrentMousePosition(_ownerViewModel.EditControl.View);
      HandleDragDeltaCore(position);
    }
    private void HandleDragCompleted(object sender, DragCompletedEventArgs e)
    {
      HandleDragCompletedCore(sender);
    }

    /// <summary>
    /// Starts a transaction, and stores the relevent information that
    /// will be used while the mouse is down.
    /// </summary>
    /// <param name="startPosition">The position at which the mouse was initially pressed down.</param>
    internal void HandleDragStartedCore(UIPosition startPosition)
    {
      // This is set first so that hiding the thumb during the drag collapses it but keeps the
      // views, indexes and handlers the drag still uses.
      _dragging = true;
      var editControl = _ownerViewModel.EditControl;
      editControl.Focus();

      // All adorners except panel layout ones stay hidden for the length of the drag.
      HiddenAdornersLock = AdornerManager.GetAdornerManager(editControl.View).HideAllAdornersExceptType(this, typeof(PanelLayoutAdorner));
      _updateTransaction = editControl.BeginInteractiveTransaction(
        "Container resize",
        this,
        InteractiveOperationKind.Resize);

      _startPosition = startPosition;
      _startDragPoint = DesignerSurfaceProperties
        .GetAsModelPosition(_startPosition, editControl.View)
        .Point;
      // The thumb follows the gap while the layout settles after flex grow changes. Only the left
      // view is subscribed, and only it is unsubscribed on completion.
      _leftSideView.LayoutUpdated += HandleContainerLayoutUpdatedFromResize;
      // This snapshot is indexed in Components order, and every component is cast to a wrapper. It
      // must be cleared when the drag completes, or the next drag would append after stale entries
      // and read the wrong widths.
      foreach (HtmlFlexibleLayoutWrapperModel model in ((PanelLayoutControlModel)_ownerViewModel.Model).Components)
        _dragStartWidths.Add(model.Width);
    }

    /// <summary>
    /// Updates the children widths as the mouse is dragged, while also updating
    /// the resize thumb position shown.
    /// </summary>
    /// <param name="position">The new mouse position.</param>
    internal void HandleDragDeltaCore(UIPosition position)
    {
      var editControl = _ownerViewModel.EditControl;
      SMPoint mousePositionRelativeToTopLevelView = DesignerSurfaceProperties.GetAsModelPosition(position, editControl.View).Point;
      // The distance is measured from the drag start point, not from the previous delta, and then
      // divided by the control zoom. Example: a 30-unit move at zoom 1.5 gives a locationDelta of
      // 20.
      var locationDelta = (mousePositionRelativeToTopLevelView.X - _startDragPoint.X) / (float)editControl.EditControl.ControlZoomValue;
      // Each delta commits its own transaction inside the interactive one begun at drag start.
      // Ending that one on completion turns the whole drag into one undoable edit.
      using (var newTransaction = _ownerViewModel.TransactionManager.BeginTransaction("Transact changing value", TransactionPurpose.FromOperation))
      {
        UpdateAllChildrenFlexGrowValuesDuringDrag(locationDelta);
        newTransaction.Commit();
      }

      UpdateResizeThumbPositionAndSize();
    }

    /// <summary>
    /// Updates the container layout when the drag has completed.
    /// </summary>
    internal void HandleDragCompletedCore(object sender)
    {
      // The interactive transaction begun at drag start is committed here rather than cancelled.
      CompleteTransaction(false);
      HiddenAdornersLock = null;
      RemoveChildLayoutUpdatedEvent();
      _dragStartWidths.Clear();
      // This is cleared after the handler and the snapshot are released.
      _dragging = false;
      // A thumb hidden during the drag kept its state; release it now.
      if (_resizeThumb != null && _resizeThumb.Visibility == Visibility.Collapsed)
        ClearThumbManagerState();
    }

    /// <summary>
    /// Calculates and updates the flex grow values of all the panel layout containers
    /// within the flex panel layout based on the distance that the mouse has moved.
    /// </summary>
    /// <param name="locationDelta">How much the mouse has moved.</param>
    private void UpdateAllChildrenFlexGrowValuesDuringDrag(float locationDelta)
    {
      var groupViewModel = (HtmlFlexibleLayoutGroupViewModel)_ownerViewModel;
      double flexPanelWidth = groupViewModel.Width;
      int numberOfChildren = groupViewModel.ChildViewModels.Count();
      // The desired widths are turned into flex grow values using a unit computed from the child
      // count and the panel width.
      double valueOfOneFlexGrow = HtmlFlexibleLayoutBatchRule.CalculateValueOfOneFlexGrow(numberOfChildren, flexPanelWidth);
      List<double> childDesiredWidths = CalculateDesiredChildWidthsForResize(groupViewModel, numberOfChildren, locationDelta);
      HtmlFlexibleLayoutBatchRule.UpdateContainerFlexGrowValues(
        ((FlexiblePanelModel)groupViewModel.Model).Components.OfType<HtmlFlexibleLayoutWrapperModel>(),
        childDesiredWidths,
        valueOfOneFlexGrow);
    }

    /// <summary>
    /// Calculates the desired width of a wrapper during a drag operation using the provided information.
    /// </summary>
    private double CalcuateDesiredWidthForWrapper(HtmlFlexibleLayoutGroupViewModel groupViewModel,
      HtmlFlexibleLayoutWrapperModel wrapperModel, int childIndex, float locationDelta, double offsetFromLocationDelta)
    {
      // Children other than the two beside the gap keep their current width.
      var childWidth = wrapperModel.Width;
      if (childIndex == _leftChildIndex)
      {
        childWidth = _dragStartWidths[_leftChildIndex] + locationDelta;
      }
      else if (childIndex == _rightChildIndex)
      {
        childWidth = _dragStartWidths[_rightChildIndex] - locationDelta;
      }
      // This child follows a clamped one, so its width is forced to its start width plus the
      // shortfall. That replaces any change from locationDelta above.
      if (offsetFromLocationDelta != 0)
      {
        // We have been smashed, so force the desired width to be the 
        // the desired width to be the start width plus the offset.
        childWidth = _dragStartWidths[childIndex] + (float)offsetFromLocationDelta;
      }
      return childWidth;
    }

    /// <summary>
    /// Calculates the desired widths of all the child containers of the flex layout panel for a resize.
    /// </summary>
    private List<double> CalculateDesiredChildWidthsForResize(HtmlFlexibleLayoutGroupViewModel groupViewModel, int numberOfChildren,
      float locationDelta)
    {
      var desiredChildWidths = new List<double>();
      var minimumChildWidths = new List<double>();
      double offsetFromLocationDelta = 0;
      double remainderOfLocationDelta = 0;
      var indexOfSmashedChild = -1;
      IEnumerable<HtmlFlexibleLayoutWrapperModel> modelWrappers = ((FlexiblePanelModel)groupViewModel.Model).Components.OfType<HtmlFlexibleLayoutWrapperModel>();
      // Each child's width is rebuilt from the drag-start snapshot, not from its current width.
      // When a child would drop below its minimum it is clamped, and the shortfall carries on to
      // the next child visited. Dragging left visits children from the last to the first; dragging
      // right visits them from the first to the last. Example: delta -30, start width 50, minimum
      // 40 gives a desired width of 20. That is clamped to 40, with offset -20 and remainder -10,
      // so the next child visited gets its start width minus 20.
      if (IsDraggingToLeft(locationDelta))
      {
        for (int childIndex = numberOfChildren - 1; childIndex >= 0; childIndex--)
        {
          var modelWrapper = modelWrappers.ElementAt(childIndex);

          // A nonzero offset here means the previous child was clamped. Recomputing it as
          // locationDelta minus the remainder yields that child's shortfall again.
          if (offsetFromLocationDelta != 0)
          {
            offsetFromLocationDelta = locationDelta - remainderOfLocationDelta;
          }
          var desiredWidth = CalcuateDesiredWidthForWrapper(groupViewModel, modelWrapper, childIndex, locationDelta, offsetFromLocationDelta);
          var minimumWidth = modelWrapper.CalculateMinWidthForWrapper();
          minimumChildWidths.Add(minimumWidth);
          offsetFromLocationDelta = 0;
          if (desiredWidth < minimumWidth)
          {
            offsetFromLocationDelta = (desiredWidth - minimumWidth);
            remainderOfLocationDelta = locationDelta - offsetFromLocationDelta;
            desiredWidth = minimumWidth;
            indexOfSmashedChild = childIndex;
          }
          desiredChildWidths.Add(desiredWidth);
        }
        // The widths were collected from last to first, so reversing them restores Components
        // order before the shortfall is applied.
        desiredChildWidths.Reverse();
        if (indexOfSmashedChild >= 0)
        {
          // The minimum widths are reversed only in this branch because they are read only here.
          minimumChildWidths.Reverse();
          for (int i = indexOfSmashedChild; i < desiredChildWidths.Count; i++)
          {
            int childIndex = Math.Min(indexOfSmashedChild + 1, desiredChildWidths.Count - 1);
            if (UpdateSmashedChildWidth(desiredChildWidths, minimumChildWidths, indexOfSmashedChild, offsetFromLocationDelta, i, childIndex))
            {
              break;
            }
          }
        }
      }
      else
      {
        for (int childIndex = 0; childIndex < numberOfChildren; childIndex++)
        {
          if (offsetFromLocationDelta != 0)
          {
            offsetFromLocationDelta = locationDelta - remainderOfLocationDelta;
          }
          var modelWrapper = modelWrappers.ElementAt(childIndex);

          var desiredWidth = CalcuateDesiredWidthForWrapper(groupViewModel, modelWrapper, childIndex, locationDelta, offsetFromLocationDelta);

          var minimumWidth = modelWrapper.CalculateMinWidthForWrapper();
          minimumChildWidths.Add(minimumWidth);
          offsetFromLocationDelta = 0;
          if (desiredWidth < minimumWidth)
          {
            offsetFromLocationDelta = (desiredWidth - minimumWidth);
            remainderOfLocationDelta = locationDelta - offsetFromLocationDelta;
            desiredWidth = minimumWidth;
            indexOfSmashedChild = childIndex;
          }

          desiredChildWidths.Add(desiredWidth);
        }
        if (indexOfSmashedChild >= 0)
        {
          for (int i = indexOfSmashedChild; i >= 0; i--)
          {
            int childIndex = Math.Max(indexOfSmashedChild - 1, 0);
            if (UpdateSmashedChildWidth(desiredChildWidths, minimumChildWidths, indexOfSmashedChild, offsetFromLocationDelta, i, childIndex))
            {
              break;
            }
          }
        }
      }
      return desiredChildWidths;
    }

    private FrameworkElement GetContainerFromIndex(PanelLayoutControlViewModel groupViewModel, int childIndex)
    {
      var wrapperModel = (HtmlFlexibleLayoutWrapperModel)((FlexiblePanelModel)groupViewModel.Model).Components.ElementAt(childIndex);
      // The container view is taken as the first child of the wrapper's view model.
      return ((HtmlFlexibleLayoutWrapperViewModel)groupViewModel.ChildViewModels.First(x => x.Model == wrapperModel)).ChildViewModels.First().View.AsFrameworkElement;
    }

    /// <summary>
    /// Returns true once one width has absorbed the offset, which stops the caller's loop. A child
    /// above its minimum is widened by subtracting the negative offset, but only if it stays above
    /// its minimum. A child exactly at its minimum instead passes the offset to the smashed child's
    /// neighbour, provided that neighbour stays at or above its minimum.
    /// </summary>
    private bool UpdateSmashedChildWidth(List<double> childDesiredWidths, List<double> childMinWidths, int indexOfSmashedChild,
      double offsetFromLocationDelta, int childIndex, int childIndexToUpdate)
    {
      if (childDesiredWidths[childIndex] > childMinWidths[childIndex])
      {
        double desiredWidthWithOffset = (childDesiredWidths[childIndex] - offsetFromLocationDelta);
        if (desiredWidthWithOffset > childMinWidths[childIndex])
        {
          childDesiredWidths[childIndex] = desiredWidthWithOffset;
          return true;
        }
      }
      else if (childDesiredWidths[childIndex] == childMinWidths[childIndex])
      {
        double childDesiredWidthsWithOffset = (childDesiredWidths[childIndexToUpdate] + offsetFromLocationDelta);
        if (childDesiredWidthsWithOffset >= childMinWidths[childIndexToUpdate])
        {
          childDesiredWidths[childIndexToUpdate] = childDesiredWidthsWithOffset;
          return true;
        }
      }

      return false;
    }

    private bool IsDraggingToLeft(float locationDelta)
    {
      return locationDelta < 0;
    }

    private void HandleContainerLayoutUpdatedFromResize(object sender, EventArgs e)
    {
      // LayoutUpdated can still fire after the thumb state was cleared.
      if (_ownerViewModel == null || _resizeThumb == null)
      {
        return;
      }
      UpdateResizeThumbPositionAndSize();
    }

    private void RemoveChildLayoutUpdatedEvent()
    {
      if (_ownerViewModel == null)
      {
        return;
      }
      _leftSideView.LayoutUpdated -= HandleContainerLayoutUpdatedFromResize;
    }

    public void CompleteTransaction(bool cancel)
    {
      if (_updateTransaction == null)
        return;
      _ownerViewModel.TransactionManager.EndInteractiveTransaction(this, cancel);
      _updateTransaction = null;
    }

    public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
    {
      // Another interactive operation may take over this transaction.
      return TransactionTransferPolicy.AcceptTransfer;
    }

    public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
    }

    public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
    {
    }

    public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
    {
      // A removed component invalidates the cached indexes and views.
      HideContainerResizeThumb();
    }

    public bool ModelDetached(Element modelElement)
    {
      return true;
    }
  }
}
