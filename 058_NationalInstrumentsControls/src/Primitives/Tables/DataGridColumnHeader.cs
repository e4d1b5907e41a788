/*
 * Turns a column header into the click target for sorting and the host of the resize gripper for
 * its owning column. A mouse press records a pending click, and the matching left-button release
 * sorts only if that state is unchanged. Gripper drags and gripper double-clicks replace the state
 * with a resizing one, so releasing the mouse after a resize does not also sort. Drag events from
 * the PART_RightHeaderGripper thumb become incremental horizontal distances, which are passed to
 * the owning grid's ColumnSizeManager; it decides whether a resize may start and then applies it.
 * OwningDataGrid and OwningColumn are assigned from outside and used by both paths.
 */
namespace NationalInstruments.Controls.Primitives.Tables
{
using global::System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Windows;
using global::System.Windows.Input;
using global::NationalInstruments.Controls;
using global::NationalInstruments.Controls.Primitives.Tables.Internal;
using global::System.Windows.Controls;
using global::System.Windows.Controls.Primitives;
using DataGrid = global::NationalInstruments.Controls.DataGrid;
/// <summary>
///   Represents the header of a <see cref="DataGrid"/>.
/// </summary>
[TemplatePart(Name = "PART_RightHeaderGripper", Type = typeof(Thumb))]
public class DataGridColumnHeader : ContentControl
{
    /// <summary>Identifies the SortDirection dependency property.</summary>
    public static readonly DependencyProperty SortDirectionProperty;

    /// <summary>Identifies the CanUserSort dependency property</summary>
    public static readonly DependencyProperty CanUserSortProperty;

    /// <summary>Identifies the IsSelected dependency property.</summary>
    public static readonly DependencyProperty IsSelectedProperty;

    /// <summary>Identifies the IsFrozen dependency property</summary>
    public static readonly DependencyProperty IsFrozenProperty;

    static DataGridColumnHeader()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridColumnHeader), new FrameworkPropertyMetadata(typeof(DataGridColumnHeader)));
        SortDirectionProperty = DependencyProperty.Register("SortDirection", typeof(ListSortDirection?), typeof(DataGridColumnHeader), new PropertyMetadata((object)null));
        CanUserSortProperty = DependencyProperty.Register("CanUserSort", typeof(bool), typeof(DataGridColumnHeader), new PropertyMetadata(true));
        IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(DataGridColumnHeader), new PropertyMetadata(false));
        IsFrozenProperty = DependencyProperty.Register("IsFrozen", typeof(bool), typeof(DataGridColumnHeader), new PropertyMetadata(false));
    }

    /// <summary>Gets or sets the current sorting direction</summary>
    public ListSortDirection? SortDirection
    {
        get { return (ListSortDirection?)GetValue(SortDirectionProperty); }
        set { SetValue(SortDirectionProperty, value); }
    }

    /// <summary>Gets or sets whether user sorting is allowed on this header</summary>
    public bool CanUserSort
    {
        get { return (bool)GetValue(CanUserSortProperty); }
        set { SetValue(CanUserSortProperty, value); }
    }

    /// <summary>Gets or sets whether the header is selected</summary>
    public bool IsSelected
    {
        get { return (bool)GetValue(IsSelectedProperty); }
        set { SetValue(IsSelectedProperty, value); }
    }

    /// <summary>Gets or sets whether the header is frozen</summary>
    public bool IsFrozen
    {
        get { return (bool)GetValue(IsFrozenProperty); }
        set { SetValue(IsFrozenProperty, value); }
    }
    
    internal DataGrid OwningDataGrid { get; set; }

    internal DataGridColumn OwningColumn { get; set; }

    private void OnClick()
    {
        var parentDataGrid = OwningDataGrid;
        var column = OwningColumn;
        // Sorting needs both owners to be set, and permission from the grid as a whole and from
        // this header.
        if (parentDataGrid != null && column != null && parentDataGrid.CanUserSortColumns && CanUserSort)
        {
            // The toggle reads the column's direction, not the header's: Ascending becomes
            // Descending, and Descending or null becomes Ascending, so the first click on an
            // unsorted column sorts ascending.
            SortDirection = (column.SortDirection == ListSortDirection.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending;
            // Setting the column's direction runs its property callback, which notifies the parent
            // grid and invalidates rendering before PerformSort runs.
            column.SortDirection = SortDirection;
            parentDataGrid.PerformSort(column);
        }
    }

    /// <summary>Overrides OnMouseLeftButtonUp </summary>
    protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
    {
        // A release counts as a click only when it follows a press on this header with no resize
        // in between; a gripper drag or double-click has already replaced the state by then.
        if (_state == DataGridHeaderState.RecievedMouseDown)
        {
            OnClick();
        }
        // The state is reset on every release, so a later release without a fresh press never
        // sorts.
        _state = DataGridHeaderState.Idle;
        base.OnMouseLeftButtonUp(e);
    }

    /// <summary>Overrides OnPreviewMouseDown </summary>
    protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
    {
        base.OnPreviewMouseDown(e);
        _state = DataGridHeaderState.RecievedMouseDown;

        // Presses with ClickCount above one are marked handled, which stops the rest of the
        // mouse-down routing; the pending-click state has already been recorded above.
        if (e.ClickCount > 1)
        {
            e.Handled = true;
        }
    }

    /// <summary>Overrides OnApplyTemplate </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // The previous gripper is kept so that its handlers can be detached when the template is
        // reapplied.
        var oldRightHeaderGripper = RightHeaderGripper;
        RightHeaderGripper = GetTemplateChild("PART_RightHeaderGripper") as Thumb;
        InitializeRightHeaderGripper(oldRightHeaderGripper, RightHeaderGripper);
    }

    /// <summary>
    /// Tracks whether a release should count as a click; mouse presses and gripper actions set it,
    /// and it goes back to Idle on release and at the end of a drag.
    /// </summary>
    private DataGridHeaderState _state;
    private void RightHeaderGripperOnDragStarted(object sender, DragStartedEventArgs e)
    {
        // The thumb's starting position relative to the grid and the running total are the
        // baselines GetHorizontalDragDelta measures against.
        _initialThumbOffset = GetThumbOffset();
        _cumulativeDragDistance = 0;
        _state = DataGridHeaderState.Resizing;
        // When the size manager refuses to start a resize, the drag is cancelled at once.
        if (!OwningDataGrid.ColumnSizeManager.TryBeginResize(OwningColumn))
        {
            RightHeaderGripper.CancelDrag();
        }
        e.Handled = true;
    }

    private void RightHeaderGripperOnDragDelta(object sender, DragDeltaEventArgs e)
    {
        double dragVelocity = GetHorizontalDragDelta(e);
        // The value passed on is the change since the previous DragDelta, not since the drag
        // began.
        OwningDataGrid.ColumnSizeManager.UpdateFromDrag(dragVelocity);
        e.Handled = true;
    }

    private void RightHeaderGripperOnDragCompleted(object sender, DragCompletedEventArgs e)
    {
        // e.Canceled tells the size manager whether the drag was cancelled rather than finished
        // normally.
        OwningDataGrid.ColumnSizeManager.FinishDrag(e.Canceled);
        _state = DataGridHeaderState.Idle;
        e.Handled = true;
    }

    private void RightHeaderGripperOnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        // Marking the state as resizing keeps the release that ends this double-click from also
        // sorting the column.
        _state = DataGridHeaderState.Resizing;
        if (OwningDataGrid.ColumnSizeManager.TryAutoSize(OwningColumn))
        {
            // The event is left unhandled when auto-size is refused, so the double-click keeps
            // routing.
            e.Handled = true;
        }
    }

    internal Thumb RightHeaderGripper { get; private set; }

    private void InitializeRightHeaderGripper(Thumb oldRightHeaderGripper, Thumb newRightHeaderGripper)
    {
        // Detaching from the old thumb first stops a replaced template part from still driving
        // resizes.
        if (oldRightHeaderGripper != null)
        {
            oldRightHeaderGripper.DragStarted -= RightHeaderGripperOnDragStarted;
            oldRightHeaderGripper.DragDelta -= RightHeaderGripperOnDragDelta;
            oldRightHeaderGripper.DragCompleted -= RightHeaderGripperOnDragCompleted;
            oldRightHeaderGripper.PreviewMouseDoubleClick -= RightHeaderGripperOnMouseDoubleClick;
        }

        if (newRightHeaderGripper != null)
        {
            newRightHeaderGripper.DragStarted += RightHeaderGripperOnDragStarted;
            newRightHeaderGripper.DragDelta += RightHeaderGripperOnDragDelta;
            newRightHeaderGripper.DragCompleted += RightHeaderGripperOnDragCompleted;
            newRightHeaderGripper.PreviewMouseDoubleClick += RightHeaderGripperOnMouseDoubleClick;
        }
    }

    /// <summary>
    /// The thumb's current offset plus HorizontalChange, minus the starting offset, gives the total
    /// distance dragged; subtracting the previous total gives the increment. For example, with a
    /// starting offset of 100, the thumb now at 105, HorizontalChange 3 and a previous total of 5,
    /// the total becomes 8 and 3 is returned.
    /// </summary>
    private double GetHorizontalDragDelta(DragDeltaEventArgs e)
    {
        var cumulativeDistance = GetThumbOffset() + e.HorizontalChange - _initialThumbOffset;
        var incrementalDifference = cumulativeDistance - _cumulativeDragDistance;
        _cumulativeDragDistance = cumulativeDistance;
        return incrementalDifference;
    }

    private double _initialThumbOffset;
    private double _cumulativeDragDistance;

    /// <summary>
    /// This is the X coordinate of the thumb's origin in the grid's coordinate space.
    /// </summary>
    private double GetThumbOffset() => RightHeaderGripper.TranslatePoint(new Point(), OwningDataGrid).X;
}
}
