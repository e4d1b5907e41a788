/*
 * Tracks one interactive column resize on a DataGrid from start to finish. TryBeginResize decides
 * whether the drag may happen, takes a snapshot of the affected columns (the dragged column first,
 * then the columns that give up or take its width), and computes left and right travel limits.
 * UpdateFromDrag accumulates deltas, clamps the total to those limits, resizes the dragged column
 * and compensates the others. FinishDrag reverts on cancel and clears all state. The calls follow
 * that order, because the drag methods read the snapshot list that TryBeginResize builds and Reset
 * clears. Star-sized columns are resized by recomputing their star factors from pixel widths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    internal class DataGridColumnSizeManager
    {
        public DataGridColumnSizeManager(DataGrid dataGrid)
        {
            _dataGrid = dataGrid;
        }

        /// <summary>
        /// Returns false without touching any state when column resizing is disabled, or in the
        /// last-column case described below. Otherwise it prepares the drag and returns true.
        /// </summary>
        public bool TryBeginResize(DataGridColumn column)
        {
            if (!_dataGrid.CanUserResizeColumns)
            {
                return false;
            }

            // If there are no larger-index columns, and there exists at least one star-sized column,
            // resizing this column will have no effect.
            bool lastColumn = !_dataGrid.Columns.Any(c => c.ColumnIndex > column.ColumnIndex);
            bool anyStarColumns = _dataGrid.Columns.Any(c => c.Width.IsStar);
            if (lastColumn && anyStarColumns)
            {
                return false;
            }

            // The list is built once with ToList, so later reads see a fixed snapshot of each
            // column's initial width and limits.
            _affectedColumnSizeInfos = GetColumnsAffectedByResize(column).Select(DataGridColumnSizeInfo.ForColumn).ToList();

            _totalStarWidth = 0;
            // The left limit is a negative distance. For example, a column 120 wide with a minimum
            // of 20 gives -100, so the drag may shrink it by up to 100.
            _leftDragLimit = FirstAffectedColumn.MinWidth - FirstAffectedColumn.InitialActualWidth;
            _rightDragLimit = 0;

            // The right limit sums the spare width (current width minus minimum) of the
            // immediately following column and of every star column. For example, a next column 80
            // wide with a minimum of 30 adds 50.
            foreach (var columnSizeInfo in AdditionalAffectedColumnSizeInfos)
            {
                bool isStarColumn = columnSizeInfo.IsStar;
                if (columnSizeInfo.IsStar)
                {
                    // The combined initial width of the star columns is the common reference used
                    // later when rescaling their star factors.
                    _totalStarWidth += columnSizeInfo.InitialActualWidth;
                }

                // Star columns push against the drag limit.
                // The first additional column is considered to be part of the drag operation.
                bool isAdditionalColumnPushingLimit = (columnSizeInfo.Column.ColumnIndex == FirstAffectedColumn.Column.ColumnIndex + 1) || isStarColumn;
                if (isAdditionalColumnPushingLimit)
                {
                    _rightDragLimit += columnSizeInfo.InitialActualWidth - columnSizeInfo.MinWidth;
                }
            }

            // With no star columns, the only compensating column, if any, is the first one after
            // the dragged column.
            if (!anyStarColumns)
            {
                // If all the other columns are fixed width, they won't stop us.
                _rightDragLimit = double.MaxValue;
            }

            return true;
        }

        /// <summary>
        /// Deltas are summed so that the clamp applies to the total travel rather than to each
        /// step. For example, with limits -100 to 50, deltas of 30 and 40 give 70, which is clamped
        /// to 50.
        /// </summary>
        public void UpdateFromDrag(double delta)
        {
            _cumulativeDragDelta += delta;
            var dragWidthChange = MathUtility.Clamp(_cumulativeDragDelta, _leftDragLimit, _rightDragLimit);

            // The flag is true when any compensating column is star-sized. In that case all of
            // them are rescaled against the total star width. Otherwise only the first
            // compensating column takes the opposite change, and with none, FirstOrDefault yields
            // null and nothing else changes.
            var firstColumnIsStar = AdditionalAffectedColumnSizeInfos.Any(x => x.IsStar);
            FirstAffectedColumn.Resize(dragWidthChange);

            if (firstColumnIsStar)
            {
                RecomputeStarFactorsForAdditionalAffectedColumns(-dragWidthChange);
            }
            else
            {
                AdditionalAffectedColumnSizeInfos.FirstOrDefault()?.Resize(-dragWidthChange);
            }
        }

        public void FinishDrag(bool canceled)
        {
            // A canceled drag writes back every affected column's original DataGridLength, the
            // dragged one included. Reset then runs in both cases.
            if (canceled && _affectedColumnSizeInfos != null)
            {
                foreach (var affectedColumnSizeInfo in _affectedColumnSizeInfos)
                {
                    affectedColumnSizeInfo.RevertToInitialWidth();
                }
            }

            Reset();
        }

        /// <summary>
        /// A non-star column becomes Auto, carrying its minimum width as the value, and the method
        /// returns true. Star columns are left unchanged and false is returned.
        /// </summary>
        public bool TryAutoSize(DataGridColumn column)
        {
            if (!column.Width.IsStar)
            {
                column.Width = new DataGridLength(column.MinWidth, DataGridLengthUnitType.Auto);
                return true;
            }

            return false;
        }

        public bool IsResizing => FirstAffectedColumn != null;

        /// <summary>
        /// There are three cases. For columns 0 to 3 with column 1 dragged: if column 3 is star,
        /// the result is [1, 3]. If only column 0 is star, the result is [1, 2], the immediate
        /// neighbour. With no star columns, the result is [1]. The dragged column is always first.
        /// </summary>
        private static IEnumerable<DataGridColumn> GetColumnsAffectedByResize(DataGridColumn resizeColumn)
        {
            var dataGrid = resizeColumn.ParentDataGrid;
            var columnsAfterStarColumns = dataGrid.Columns.Where(column => column.ColumnIndex > resizeColumn.ColumnIndex && column.Width.IsStar);
            if (columnsAfterStarColumns.Any())
            {
                return EnumerableHelper.Prepend(columnsAfterStarColumns, resizeColumn);
            }

            if (dataGrid.Columns.Any(c => c.Width.IsStar))
            {
                var columnAfterResizedColumn = dataGrid.Columns.FirstOrDefault(x => x.ColumnIndex > resizeColumn.ColumnIndex);
                if (columnAfterResizedColumn != null)
                {
                    return new List<DataGridColumn>
                    {
                        resizeColumn,
                        columnAfterResizedColumn
                    };
                }
            }

            return new List<DataGridColumn>
            {
                resizeColumn
            };
        }

        private void Reset()
        {
            _affectedColumnSizeInfos = null;
            _cumulativeDragDelta = 0;
            _totalStarWidth = 0;
            _leftDragLimit = 0;
            _rightDragLimit = 0;
        }

        /// <summary>
        /// Each remaining compensating column is resized against the total star width. If a
        /// column's clamped width differs from the width it asked for, that difference is folded
        /// back into the change, the column is excluded, and the pass restarts. The loop ends after
        /// a pass in which no column was clamped, and because each restart excludes one more
        /// column, the number of passes is bounded by the number of columns.
        /// </summary>
        private void RecomputeStarFactorsForAdditionalAffectedColumns(double horizontalChange)
        {
            var hasChanged = true;
            var idealSizedColumns = new List<DataGridColumnSizeInfo>();

            while (hasChanged)
            {
                hasChanged = false;
                foreach (var columnSizeInfo in AdditionalAffectedColumnSizeInfos.Except(idealSizedColumns))
                {
                    var actualWidth = columnSizeInfo.Resize(horizontalChange, _totalStarWidth);
                    double expectedWidth = columnSizeInfo.DesiredWidth;
                    if (!MathUtility.IsExactly(actualWidth, expectedWidth))
                    {
                        horizontalChange += expectedWidth - actualWidth;
                        hasChanged = true;
                        idealSizedColumns.Add(columnSizeInfo);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Null outside a resize, which is what IsResizing tests.
        /// </summary>
        private DataGridColumnSizeInfo FirstAffectedColumn => _affectedColumnSizeInfos?.FirstOrDefault();

        private IEnumerable<DataGridColumnSizeInfo> AdditionalAffectedColumnSizeInfos => _affectedColumnSizeInfos.Skip(1);

        /// <summary>
        /// Snapshot of one column taken when the drag starts: its original length, its pixel width,
        /// and its pixel limits from the grid's cell measurement.
        /// </summary>
        private class DataGridColumnSizeInfo
        {
            private DataGridColumnSizeInfo(DataGridColumn column)
            {
                Column = column;
                InitialWidth = column.Width;
                CellLength cellLength = column.ParentDataGrid.GetColumnCellWidth(column, column.ColumnIndex);
                InitialActualWidth = cellLength.Value;
                // The minimum is at least one pixel, whatever the grid reports.
                MinWidth = Math.Max(MinimumInteractiveResizeWidth, cellLength.Minimum);
                MaxWidth = cellLength.Maximum;
            }

            public static DataGridColumnSizeInfo ForColumn(DataGridColumn column) => new DataGridColumnSizeInfo(column);

            public DataGridColumn Column { get; }

            public DataGridLength InitialWidth { get; }

            public double InitialActualWidth { get; }

            public double MinWidth { get; } // Specifies the minimum width in STAR or AUTO/Pixels.

            public double MaxWidth { get; } // Specifies the maximum width in STAR or AUTO/Pixels.

            public double DesiredWidth { get; private set; }

            public bool IsStar => Column.Width.IsStar;

            /// <summary>
            /// A non-star column gets a pixel width equal to the reference width plus the change. A
            /// star column's factor scales by the same proportion as its pixels. For example, 2* at
            /// 200 px with change -50 against 200 gives ratio 100 and star 1.5, so DesiredWidth is
            /// 150 and the column becomes 1.5*. The return value is the desired width clamped to
            /// the column's minimum and maximum.
            /// </summary>
            public double Resize(double horizontalChange, double? relativeToWidth = null)
            {
                // Without a shared reference, the column's own initial pixel width is used.
                relativeToWidth = relativeToWidth ?? InitialActualWidth;
                if (!IsStar)
                {
                    DesiredWidth = relativeToWidth.Value + horizontalChange;
                    ChangeWidth(DesiredWidth);
                }
                else if (InitialWidth.Value > 0 && relativeToWidth.Value > 0)
                {
                    // The new star is ratio * (width before dragging + change in dragging)/(width before dragging)
                    // Essentially, percent change in dragging == percent change in star size
                    double ratio = InitialActualWidth / InitialWidth.Value;
                    double starSize = InitialWidth.Value * (1 + (horizontalChange / relativeToWidth.Value));

                    // Ensure star size never results in a negative column width.
                    DesiredWidth = Math.Max(MinimumInteractiveResizeWidth, Math.Floor(ratio * starSize));

                    // When setting the width we must convert the column width from a Pixel or * representation to a Star representation
                    // We must consider whether or not this column has gone past the star's maximum or minimum widths
                    // This will be present as actual width not being equal to the width we are about to set.
                    double oldWidth = 1 / (ratio / Math.Max(MinWidth, DesiredWidth));

                    ChangeWidth(MathUtility.NotSpecialValueOrDefault(oldWidth, 0));
                }

                return MathUtility.Clamp(DesiredWidth, MinWidth, MaxWidth);
            }

            public void RevertToInitialWidth()
            {
                Column.Width = InitialWidth;
            }

            private void ChangeWidth(double newLength)
            {
                // The unit follows the column's current kind: star stays star, and anything else,
                // Auto included, becomes pixels.
                Column.Width = new DataGridLength(newLength, IsStar ? DataGridLengthUnitType.Star : DataGridLengthUnitType.Pixel);
            }
        }

        /// <summary>
        /// Smallest width in pixels that any column can be dragged to.
        /// </summary>
        private const double MinimumInteractiveResizeWidth = 1;

        private readonly DataGrid _dataGrid;

        private List<DataGridColumnSizeInfo> _affectedColumnSizeInfos;
        /// <summary>
        /// Running total of all drag deltas since TryBeginResize. Reset returns it to zero.
        /// </summary>
        private double _cumulativeDragDelta;

        private double _totalStarWidth;

        /// <summary>
        /// Maximum positive travel. It becomes double.MaxValue when no column is star-sized.
        /// </summary>
        private double _rightDragLimit;

        private double _leftDragLimit;
    }
}
