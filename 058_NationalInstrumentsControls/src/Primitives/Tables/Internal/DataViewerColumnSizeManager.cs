using NationalInstruments.Controls.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// Drives one interactive column resize. TryBeginResize snapshots the affected columns,
    /// UpdateFromDrag applies the running drag, and FinishDrag commits or reverts and then clears
    /// the state.
    /// </summary>
    internal sealed class DataViewerColumnSizeManager
    {
        private readonly DataViewer _dataViewer;
        private List<DataViewerColumnSizeInfo> _affectedColumnSizeInfos;
        private double _cumulativeDragDelta;
        private double _totalStarWidth;
        private double _rightDragLimit;
        private double _leftDragLimit;

        public DataViewerColumnSizeManager(DataViewer dataViewer)
        {
            _dataViewer = dataViewer;
        }

        /// <summary>
        /// Null whenever no resize is in progress; IsResizing depends on this.
        /// </summary>
        private DataViewerColumnSizeInfo FirstAffectedColumn => _affectedColumnSizeInfos?.FirstOrDefault();
        /// <summary>
        /// Throws when no resize is in progress, so UpdateFromDrag is valid only after
        /// TryBeginResize returned true.
        /// </summary>
        private IEnumerable<DataViewerColumnSizeInfo> AdditionalAffectedColumnSizeInfos => _affectedColumnSizeInfos.Skip(1);

        public bool TryBeginResize(DataViewerColumn column)
        {
            if (!_dataViewer.CanUserResizeColumns)
            {
                return false;
            }

            // We shouldn't allow resizing if the data viewer isn't "size complete", meaning the eating column
            // hasn't been determined. Column resizing without a size-complete data viewer results in unpredictable
            // behavior where the "eating" column shrinks or expands to fit the size of other columns being resized.
            // So in this case, we are opting to not allow resizing. We handle this by checking if the
            // column is the last column while star columns are present.
            var isLastColumn = _dataViewer.Columns.FirstOrDefault(c => c.ColumnIndex > column.ColumnIndex) is null;
            // True only when no column in the viewer uses star width.
            var areDataViewerColumnsFixedSize = !_dataViewer.Columns.Any(c => c.Width.IsStar);

            if (isLastColumn && !areDataViewerColumnsFixedSize)
            {
                return false;
            }

            // Widths are captured once here, and every drag update is computed from these initial
            // widths rather than the current ones.
            _affectedColumnSizeInfos = GetColumnsAffectedByResize(column).Select(DataViewerColumnSizeInfo.ForColumn).ToList();
            _totalStarWidth = 0;
            // This limit is negative: a column 120 wide with a minimum of 20 can shrink by at most
            // 100.
            _leftDragLimit = FirstAffectedColumn.MinWidth - FirstAffectedColumn.InitialActualWidth;
            _rightDragLimit = 0;
            foreach (var affectedColumnSizeInfo in AdditionalAffectedColumnSizeInfos)
            {
                // If any one of these is a star column then they will just split the slack up amongst themselves.
                var isStar = affectedColumnSizeInfo.IsStar;
                if (affectedColumnSizeInfo.IsStar)
                {
                    // This is the total initial width of the star columns after the first. Each
                    // star column scales its share of the change against this common base.
                    _totalStarWidth += affectedColumnSizeInfo.InitialActualWidth;
                }
                // Only the first column after the resize column will have an effect. All of the others will be
                // limited by that first column's max bounds.
                if (affectedColumnSizeInfo.Column.ColumnIndex == FirstAffectedColumn.Column.ColumnIndex + 1 || isStar)
                {
                    // Adds the slack of the immediate neighbour and of every star column. A
                    // neighbour of 80 with a minimum of 30, plus a star column of 200 with a
                    // minimum of 1, allow 50 + 199 = 249 to the right.
                    _rightDragLimit += affectedColumnSizeInfo.InitialActualWidth - affectedColumnSizeInfo.MinWidth;
                }
            }
            if (areDataViewerColumnsFixedSize)
            {
                // With only fixed columns nothing else gives up space, so growth is unbounded.
                _rightDragLimit = double.MaxValue;
            }
            return true;
        }

        public void UpdateFromDrag(double delta)
        {
            // Deltas accumulate and the clamp applies to the total, so dragging past a limit and
            // back returns to the same width.
            _cumulativeDragDelta += delta;
            var horizontalChange = MathUtility.Clamp(_cumulativeDragDelta, _leftDragLimit, _rightDragLimit);
            // True when any of the additional columns is star.
            var isFirstColumnStar = AdditionalAffectedColumnSizeInfos.Any(x => x.IsStar);
            FirstAffectedColumn.Resize(horizontalChange);
            if (isFirstColumnStar)
            {
                // The opposite change is shared among the star columns. Otherwise only the next
                // column absorbs it, and with a single affected column nothing else changes.
                RecomputeStarFactorsForAdditionalAffectedColumns(-horizontalChange);
            }
            else
            {
                AdditionalAffectedColumnSizeInfos.FirstOrDefault()?.Resize(-horizontalChange);
            }
        }

        public void FinishDrag(bool canceled)
        {
            // Cancel restores each affected column's initial length and unit, while a finished
            // drag keeps the current widths. State is cleared in both cases.
            if (canceled && _affectedColumnSizeInfos != null)
            {
                foreach (var sizeInfo in _affectedColumnSizeInfos)
                {
                    sizeInfo.RevertToInitialWidth();
                }
            }
            Reset();
        }

        public bool TryAutoSize(DataViewerColumn column)
        {
            if (!column.Width.IsStar)
            {
                // Fixed columns switch to Auto with the column's MinWidth as value. Star columns
                // are left unchanged and report false.
                column.Width = new DataViewerLength(column.MinWidth, DataViewerLengthUnitType.Auto);
                return true;
            }
            return false;
        }

        public bool IsResizing => FirstAffectedColumn != null;

        /// <summary>
        /// Returns the resize column first, then the columns that absorb its change.
        /// </summary>
        private static IEnumerable<DataViewerColumn> GetColumnsAffectedByResize(DataViewerColumn resizeColumn)
        {
            var dataViewer = resizeColumn.ParentDataViewer;

            // If any star columns come after this column then the DataViewer is prepared for column
            // resizing...the last star column is the eater of slack (for resizing to an extent).
            var laterStarColumns = dataViewer.Columns.Where(column => column.ColumnIndex > resizeColumn.ColumnIndex && column.Width.IsStar);
            if (laterStarColumns.Any())
            {
                // Later star columns absorb the change, in Columns order.
                return laterStarColumns.Prepend(resizeColumn);
            }
            else if (dataViewer.Columns.Any(c => c.Width.IsStar))
            {
                // ...otherwise, the last column is allowed to change sizes, and the slack is eaten by the column after it.
                var columnAfterResizeColumn = dataViewer.Columns.FirstOrDefault(x => x.ColumnIndex > resizeColumn.ColumnIndex);
                if (columnAfterResizeColumn != null)
                {
                    return new List<DataViewerColumn> { resizeColumn, columnAfterResizeColumn };
                }
            }
            else
            {
                // If the data viewer is in a size complete-state, and the columns are NOT star, then the resize should
                // just affect that single column.
                // And if some weird size complete configuration arises then the resize should just affect this column
                // as well.
                return new List<DataViewerColumn> { resizeColumn };
            }
            // Reached when star columns exist but none follows the resize column, and no column of
            // any kind follows it.
            return new List<DataViewerColumn> { resizeColumn };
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
        /// Each star column gets its proportional share. When a column's clamped width differs from
        /// its desired width, the difference is added to the remaining change, that column is
        /// excluded, and the pass restarts over the rest. For example, a change of -60 where one
        /// column wants 10 but has a minimum of 20 continues with -70. Each restart excludes one
        /// more column, so the loop ends.
        /// </summary>
        private void RecomputeStarFactorsForAdditionalAffectedColumns(double horizontalChange)
        {
            var anythingChanged = true;
            var recomputed = new List<DataViewerColumnSizeInfo>();
            while (anythingChanged)
            {
                anythingChanged = false;
                foreach (var columnSizeInfo in AdditionalAffectedColumnSizeInfos.Except(recomputed))
                {
                    var resizedWidth = columnSizeInfo.Resize(horizontalChange, _totalStarWidth);
                    var desiredWidth = columnSizeInfo.DesiredWidth;
                    if (!MathUtility.IsExactly(resizedWidth, desiredWidth))
                    {
                        horizontalChange += desiredWidth - resizedWidth;
                        anythingChanged = true;
                        recomputed.Add(columnSizeInfo);
                        break;
                    }
                }
            }
        }

        private sealed class DataViewerColumnSizeInfo
        {
            /// <summary>
            /// Even a column with no minimum keeps at least 1 pixel while dragged.
            /// </summary>
            private const double MinimumInteractiveResizeWidth = 1;

            private DataViewerColumnSizeInfo(DataViewerColumn column)
            {
                Column = column;
                InitialWidth = column.Width;
                var cellWidth = column.ParentDataViewer.GetColumnCellWidth(column, column.ColumnIndex);
                InitialActualWidth = cellWidth.Value;
                MinWidth = Math.Max(MinimumInteractiveResizeWidth, cellWidth.Minimum);
                MaxWidth = cellWidth.Maximum;
            }

            public static DataViewerColumnSizeInfo ForColumn(DataViewerColumn column)
            {
                return new DataViewerColumnSizeInfo(column);
            }

            public DataViewerColumn Column { get; }
            public DataViewerLength InitialWidth { get; }
            public double InitialActualWidth { get; }
            public double MinWidth { get; }
            public double MaxWidth { get; }
            public double DesiredWidth { get; private set; }

            public bool IsStar => Column.Width.IsStar;

            public double Resize(double horizontalChange, double? relativeToWidth = null)
            {
                // Fixed columns measure the change from their own initial width, while star
                // columns are given the total star width.
                relativeToWidth = relativeToWidth ?? InitialActualWidth;

                if (!IsStar)
                {
                    // For example, 120 + 30 gives 150. The drag limits bound the change before it
                    // arrives here; only the returned value is clamped to Min/Max.
                    DesiredWidth = relativeToWidth.Value + horizontalChange;
                    ChangeWidth(DesiredWidth);
                }
                else if (InitialWidth.Value > 0 && relativeToWidth.Value > 0)
                {
                    // This runs only for a positive star value and base; otherwise the width is
                    // left alone and DesiredWidth keeps its last value. The ratio is pixels per
                    // star unit. A 2* column 200 wide, over a star total of 300 and changed by
                    // -60, gives 2 × (1 - 0.2) = 1.6 stars. DesiredWidth is then floor(100 × 1.6)
                    // = 160, and the written star value is 160 / 100 = 1.6.
                    var ratio = InitialActualWidth / InitialWidth.Value;
                    var desired = (InitialWidth.Value * (1 + horizontalChange / relativeToWidth.Value));

                    DesiredWidth = Math.Max(MinimumInteractiveResizeWidth, Math.Floor(ratio * desired));
                    desired = 1d / (ratio / Math.Max(MinWidth, DesiredWidth));
                    ChangeWidth(desired.NotSpecialValueOrDefault(0));
                }

                // Callers compare this clamped value with DesiredWidth to detect that the column
                // hit a bound.
                return MathUtility.Clamp(DesiredWidth, MinWidth, MaxWidth);
            }

            public void RevertToInitialWidth()
            {
                Column.Width = InitialWidth;
            }

            private void ChangeWidth(double newLength)
            {
                // The unit follows the column's current width, so star columns stay star.
                Column.Width = new DataViewerLength(
                    newLength,
                    IsStar ? DataViewerLengthUnitType.Star : DataViewerLengthUnitType.Pixel);
            }
        }
    }
}
