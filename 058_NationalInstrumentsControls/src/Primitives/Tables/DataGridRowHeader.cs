/*
 * A row header that lets the user resize its own row's height by dragging a bottom gripper, and
 * resize the grid's row-header width by dragging a right gripper. When the template is applied,
 * the two Thumb parts are looked up again and their drag and double-click handlers move from the
 * previous thumbs to the new ones. A drag start records where the thumb sits relative to the
 * owning DataGrid and the size before the drag. Each delta builds the new size from those values,
 * clamps it to a minimum and writes it to the grid, and a canceled drag restores the recorded
 * size. Both grippers share the start-offset field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Represents a row header.
    /// </summary>
    [TemplatePart(Name = "PART_BottomHeaderGripper", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_RightHeaderGripper", Type = typeof(Thumb))]
    public class DataGridRowHeader : ContentControl
    {
        /// <summary>
        /// Identifies the <see cref="IsSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(DataGridRowHeader), new PropertyMetadata(false));

        static DataGridRowHeader()
        {
            // Points the default style key at this type so the theme style defined for
            // DataGridRowHeader is applied instead of the ContentControl one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridRowHeader), new FrameworkPropertyMetadata(typeof(DataGridRowHeader)));
        }

        /// <summary>
        /// Called when the object's template is applied
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The previous thumb is captured before the field is overwritten so its handlers can
            // be detached. Without this, reapplying a template would leave handlers on the old
            // template's thumbs. If the new template has no such part, the field becomes null and
            // no handlers are attached.
            var oldBottomHeaderGripper = BottomHeaderGripper;
            _bottomHeaderGripper = GetTemplateChild("PART_BottomHeaderGripper") as Thumb;
            InitializeBottomHeaderGripper(oldBottomHeaderGripper, BottomHeaderGripper);
            var oldRightHeaderGripper = RightHeaderGripper;
            _rightHeaderGripper = GetTemplateChild("PART_RightHeaderGripper") as Thumb;
            InitializeRightHeaderGripper(oldRightHeaderGripper, RightHeaderGripper);
        }

        /// <summary>
        /// Indicates whether the parent row is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// The row can't be dragged shorter than the gripper's own rendered height or MinHeight,
        /// whichever is larger. For example, a 4-pixel gripper with MinHeight 0 gives 4. This is
        /// read only from the bottom gripper's drag handler, which runs only once that gripper
        /// exists.
        /// </summary>
        private double MinInteractiveHeight => Math.Max(BottomHeaderGripper.ActualHeight, MinHeight);

        /// <summary>
        /// The horizontal counterpart: the header width never drops below the right gripper's
        /// rendered width or MinWidth.
        /// </summary>
        private double MinInteractiveWidth => Math.Max(RightHeaderGripper.ActualWidth, MinWidth);

        private Thumb _bottomHeaderGripper;
        private Thumb _rightHeaderGripper;

        private Thumb BottomHeaderGripper => _bottomHeaderGripper;

        /// <summary>
        /// Detaches all four handlers from the outgoing thumb and attaches them to the incoming
        /// one. Either argument may be null.
        /// </summary>
        private void InitializeBottomHeaderGripper(Thumb oldBottomHeaderGripper, Thumb newBottomHeaderGripper)
        {
            if (oldBottomHeaderGripper != null)
            {
                oldBottomHeaderGripper.DragStarted -= BottomHeaderGripperOnDragStarted;
                oldBottomHeaderGripper.DragDelta -= BottomHeaderGripperOnDragDelta;
                oldBottomHeaderGripper.DragCompleted -= BottomHeaderGripperOnDragCompleted;
                oldBottomHeaderGripper.PreviewMouseDoubleClick -= BottomHeaderGripperOnMouseDoubleClick;
            }

            if (newBottomHeaderGripper != null)
            {
                newBottomHeaderGripper.DragStarted += BottomHeaderGripperOnDragStarted;
                newBottomHeaderGripper.DragDelta += BottomHeaderGripperOnDragDelta;
                newBottomHeaderGripper.DragCompleted += BottomHeaderGripperOnDragCompleted;
                newBottomHeaderGripper.PreviewMouseDoubleClick += BottomHeaderGripperOnMouseDoubleClick;
            }
        }

        private Thumb RightHeaderGripper => _rightHeaderGripper;

        private void InitializeRightHeaderGripper(Thumb oldRightHeaderGripper, Thumb newRightHeaderGripper)
        {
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
        /// Thumb position, relative to the grid, at the start of the current drag. It is an X value
        /// for the right gripper and a Y value for the bottom one, because both grippers write this
        /// one field.
        /// </summary>
        private double _thumbDragStartOffset;
        /// <summary>
        /// The row length is kept in its original unit so that cancelling a drag restores it
        /// exactly, for example an Auto row stays Auto rather than becoming pixels.
        /// </summary>
        private DataGridLength _rowHeightBeforeDrag;
        private double _rowDisplayHeightBeforeDrag;
        private double _rowHeaderWidthBeforeDrag;

        /// <summary>
        /// Reads and writes this row's height through the owning grid, using the row index from a
        /// RowHeaderDataContext. The getter returns null when there is no grid or the data context
        /// is another type. The setter ignores a null value in the same way.
        /// </summary>
        private DataGridLength? RowHeight
        {
            get
            {
                var dataGrid = GetOwningDataGrid();

                if (dataGrid != null && DataContext is RowHeaderDataContext dataContext)
                {
                    var rowIndex = dataContext.RowIndex;
                    return dataGrid.GetRowHeight(rowIndex);
                }

                return null;
            }
            set
            {
                var dataGrid = GetOwningDataGrid();

                if (dataGrid != null && value.HasValue && DataContext is RowHeaderDataContext dataContext)
                {
                    var rowIndex = dataContext.RowIndex;
                    dataGrid.SetRowHeight(rowIndex, value.Value);
                }
            }
        }
        
        /// <summary>
        /// With no owning grid, the getter falls back to the default value of the grid's
        /// RowHeaderWidth property, and the setter does nothing.
        /// </summary>
        private double RowHeaderWidth
        {
            get
            {
                var dataGrid = GetOwningDataGrid();

                return dataGrid != null
                    ? dataGrid.ActualRowHeaderWidth
                    : (double)DataGrid.RowHeaderWidthProperty.DefaultMetadata.DefaultValue;
            }
            set
            {
                var dataGrid = GetOwningDataGrid();

                if (dataGrid != null)
                {
                    dataGrid.RowHeaderWidth = value;
                }
            }
        }

        /// <summary>
        /// Walks up the visual tree to the nearest DataGrid ancestor, which returns null when the
        /// header isn't inside one.
        /// </summary>
        private DataGrid GetOwningDataGrid()
            => VisualTreeWalker.FindAncestorOfType<DataGrid>((PlatformVisual)this);

        private void RightHeaderGripperOnDragStarted(object sender, DragStartedEventArgs e)
        {
            var dataGrid = GetOwningDataGrid();
            // The thumb moves as the header grows, and HorizontalChange is measured from where the
            // thumb now is. So the distance the thumb has already moved is added to get the total
            // travel. For example, start offset 100, thumb now at 110 and HorizontalChange 5 give
            // 15, so a width of 80 becomes 95.
            _thumbDragStartOffset = RightHeaderGripper.TranslatePoint(new Point(), dataGrid).X;
            _rowHeaderWidthBeforeDrag = RowHeaderWidth;
            e.Handled = true;
        }

        private void RightHeaderGripperOnDragDelta(object sender, DragDeltaEventArgs e)
        {
            var dataGrid = GetOwningDataGrid();
            if (dataGrid == null)
            {
                return;
            }

            double absoluteThumbOffset = RightHeaderGripper.TranslatePoint(new Point(), dataGrid).X;
            double dragWidthChange = absoluteThumbOffset - _thumbDragStartOffset + e.HorizontalChange;
            double newRowHeaderWidth = _rowHeaderWidthBeforeDrag + dragWidthChange;

            // Clamps only from below. There is no upper limit on the header width here.
            newRowHeaderWidth = Math.Max(MinInteractiveWidth, newRowHeaderWidth);

            RowHeaderWidth = newRowHeaderWidth;
        }

        private void RightHeaderGripperOnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Escape or capture loss cancels the drag. The width captured at drag start is written
            // back, undoing every delta applied along the way.
            if (e.Canceled)
            {
                RowHeaderWidth = _rowHeaderWidthBeforeDrag;
            }

            e.Handled = true;
        }

        private void RightHeaderGripperOnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Sets the grid's row-header width to NaN, the WPF value for an unspecified size.
            // Unlike the bottom gripper's double-click, this handler does not mark the event
            // handled.
            RowHeaderWidth = double.NaN;
        }

        private void BottomHeaderGripperOnDragStarted(object sender, DragStartedEventArgs e)
        {
            var dataGrid = GetOwningDataGrid();

            // Same start-offset technique as the right gripper, on the Y axis.
            _thumbDragStartOffset = BottomHeaderGripper.TranslatePoint(new Point(), dataGrid).Y;

            // When the row height can't be read (no grid or no row data context), nothing is
            // recorded and the event stays unhandled.
            var rowHeight = RowHeight;
            if (rowHeight.HasValue)
            {
                _rowHeightBeforeDrag = rowHeight.Value;
                // An auto-sized row's length holds no height, so its displayed height is used.
                _rowDisplayHeightBeforeDrag = rowHeight.Value.IsAbsolute ? rowHeight.Value.Value : ActualHeight;
                e.Handled = true;
            }
        }

        private void BottomHeaderGripperOnDragDelta(object sender, DragDeltaEventArgs e)
        {
            var dataGrid = GetOwningDataGrid();
            if (dataGrid == null)
            {
                return;
            }

            double absoluteThumbOffset = BottomHeaderGripper.TranslatePoint(new Point(), dataGrid).Y;
            // Adds the thumb's own movement since the drag started to VerticalChange, which is
            // measured from the thumb's current position.
            double dragHeightChange = absoluteThumbOffset - _thumbDragStartOffset + e.VerticalChange;
            // The height at drag start is used. Whatever its unit, the row is set to a plain
            // length of start plus travel, for example 30 + 12 = 42.
            double newRowHeight = _rowDisplayHeightBeforeDrag + dragHeightChange;

            // The new height is never less than the gripper height or MinHeight.
            newRowHeight = Math.Max(MinInteractiveHeight, newRowHeight);

            // This single-argument DataGridLength is a pixel length, so a drag always turns the
            // row into a fixed height until it is cleared.
            RowHeight = new DataGridLength(newRowHeight);
        }

        private void BottomHeaderGripperOnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (e.Canceled)
            {
                // Restores the length captured at drag start, including its unit, rather than the
                // display height.
                RowHeight = _rowHeightBeforeDrag;
            }

            e.Handled = true;
        }

        private void BottomHeaderGripperOnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var dataGrid = GetOwningDataGrid();
            if (dataGrid != null && DataContext is RowHeaderDataContext headerDataContext)
            {
                // Clears the row's stored height in the grid. The event is marked handled even
                // when there is no grid or row context.
                dataGrid.ClearRowHeight(headerDataContext.RowIndex);
            }

            e.Handled = true;
        }
    }
}
