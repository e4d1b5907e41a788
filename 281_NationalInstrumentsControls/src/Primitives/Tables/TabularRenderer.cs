/*
 * Draws the part of a table that lies in a viewport into a render target, one row at a time.
 * Render is an iterator, so nothing runs until the caller enumerates it. The row and column
 * managers supply the visible cells and their positions. For each cell it draws a background, a
 * templated element taken from the shared cache (unless the cell is live), and a border, then the
 * row's grid lines. It yields each row index and closes and reopens the target whenever the time
 * budget has run out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives.Tables.Internal;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Renders the cells of a table that lie in a viewport into a tabular render target, row by row, so a caller can
    /// spread the work: backgrounds, cell visuals (except those shown by live controls), borders and grid lines.
    /// </summary>
    internal sealed class TabularRenderer
    {
        /// <summary>
        /// Capacity given to every cache this class makes, including the one ClearCache creates.
        /// </summary>
        private const int CacheCapacity = 100;
        private FrameworkElementCache _cache = new FrameworkElementCache(CacheCapacity);

        /// <summary>Forgets the cached cell visuals.</summary>
        public void ClearCache()
        {
            // Replaced rather than emptied; later GetElement calls go to the new cache.
            _cache = new FrameworkElementCache(CacheCapacity);
        }

        /// <summary>
        /// Renders the cells in <paramref name="bounds"/> (document coordinates) into the target, yielding the index of each
        /// row when it is done; once <paramref name="timeAllowed"/> has passed, each further row is done in a later step.
        /// </summary>
        public IEnumerable<int> Render(
            ITabularRenderTarget target,
            Rect bounds,
            System.Windows.Controls.Panel visualParent,
            IVirtualizedGridCellContentProvider provider,
            TimeSpan timeAllowed,
            List<TableIndex> liveIndices,
            ITabularRenderOptionsProvider options)
        {
            // Because this is an iterator, this check and everything below run only on the first
            // MoveNext, and BeginDraw is never called here.
            if (provider == null)
            {
                yield break;
            }

            var stopwatch = Stopwatch.StartNew();
            // A null list counts as no live cells; the set removes duplicates and makes each
            // per-cell lookup cheap.
            var live = new HashSet<TableIndex>(liveIndices ?? Enumerable.Empty<TableIndex>());
            // Both lists are built once, and the column list is reused for every row.
            var rows = provider.RowHeightManager.GetCellsInViewport(bounds.Y, bounds.Height).ToList();
            var columns = provider.ColumnWidthManager.GetCellsInViewport(bounds.X, bounds.Width).ToList();
            // Null options or a null brush list leaves rows without an alternating background.
            var backgrounds = options?.AlternatingRowBackgrounds?.ToList();

            target.BeginDraw();
            try
            {
                foreach (var row in rows)
                {
                    // Converts document coordinates to target coordinates: a row at 250 with
                    // bounds.Y at 200 is drawn at 50.
                    var rowTop = provider.RowHeightManager.GetTablePosition(row.Index) - bounds.Y;
                    var rowHeight = provider.RowHeightManager.GetCellLength(row.Index).Value;
                    // Brushes cycle by row index: with 3 brushes, row 7 gets backgrounds[1]. An
                    // empty list gives null.
                    var rowBackground = backgrounds != null && backgrounds.Count > 0 ? backgrounds[row.Index % backgrounds.Count] : null;
                    foreach (var column in columns)
                    {
                        var cellRect = new Rect(
                            provider.ColumnWidthManager.GetTablePosition(column.Index) - bounds.X,
                            rowTop,
                            provider.ColumnWidthManager.GetCellLength(column.Index).Value,
                            rowHeight);
                        RenderCell(target, visualParent, provider, new TableIndex(row.Index, column.Index), cellRect, rowBackground, live);
                    }

                    // Drawn after the row's cells, so the lines lie over them.
                    RenderGridLines(target, options, rowTop, rowHeight, bounds, columns, provider);
                    // Time is checked only after a whole row, so a row is never split across steps
                    // and every step draws at least one row.
                    if (stopwatch.Elapsed > timeAllowed)
                    {
                        // The target is closed between steps, so what was drawn so far is shown.
                        target.EndDraw();
                        yield return row.Index;
                        // Restarted only after the caller resumes, so time the caller spends
                        // between steps isn't counted.
                        stopwatch.Restart();
                        target.BeginDraw();
                    }
                    else
                    {
                        // Within budget, the target stays open across the yield.
                        yield return row.Index;
                    }
                }
            }
            finally
            {
                // Runs when the loop ends or when the enumerator is disposed early, closing the
                // last BeginDraw.
                target.EndDraw();
            }
        }

        private void RenderCell(
            ITabularRenderTarget target,
            System.Windows.Controls.Panel visualParent,
            IVirtualizedGridCellContentProvider provider,
            TableIndex index,
            Rect cellRect,
            Brush rowBackground,
            HashSet<TableIndex> live)
        {
            // A cell's own background overrides the row's alternating brush; it is drawn first so
            // the element and border go over it.
            var background = provider.GetCellBackground(index.RowIndex, index.ColumnIndex) ?? rowBackground;
            if (background != null)
            {
                target.DrawRect(cellRect, null, background);
            }

            // Live cells skip the templated element, but their background and border are still
            // drawn.
            if (!live.Contains(index))
            {
                var loader = provider.GetCellTemplate(index.RowIndex, index.ColumnIndex);
                if (loader != null)
                {
                    // Set before the cache is asked, so the element it returns is for this cell's
                    // data.
                    loader.DataContext = provider.GetCellDataContext(index.RowIndex, index.ColumnIndex);
                    bool cacheHit;
                    var element = _cache.GetElement(loader, out cacheHit);
                    if (element != null)
                    {
                        // Added only when it has neither a logical nor a visual parent, so it is
                        // never added twice; a null visualParent leaves it unparented.
                        if (element.Parent == null && VisualTreeHelper.GetParent(element) == null)
                        {
                            visualParent?.Children.Add(element);
                        }

                        element.Width = cellRect.Width;
                        element.Height = cellRect.Height;
                        // An element still without a parent is sized but neither laid out nor
                        // drawn.
                        if (element.Parent != null || VisualTreeHelper.GetParent(element) != null)
                        {
                            // The Canvas position plus Measure and Arrange place the element at
                            // the cell's target coordinates before it is drawn.
                            System.Windows.Controls.Canvas.SetLeft(element, cellRect.X);
                            System.Windows.Controls.Canvas.SetTop(element, cellRect.Y);
                            element.Measure(cellRect.Size);
                            element.Arrange(cellRect);
                            target.DrawVisual(element);
                        }
                    }
                }
            }

            var border = provider.GetCellBorder(index.RowIndex, index.ColumnIndex);
            var thickness = provider.GetCellBorderThickness(index.RowIndex, index.ColumnIndex);
            // Zero or negative thickness draws no border.
            if (border != null && thickness > 0)
            {
                target.DrawRect(cellRect, new Pen(border, thickness), null);
            }
        }

        private static void RenderGridLines(
            ITabularRenderTarget target,
            ITabularRenderOptionsProvider options,
            double rowTop,
            double rowHeight,
            Rect bounds,
            List<CellLocation> columns,
            IVirtualizedGridCellContentProvider provider)
        {
            // Without options, no grid lines are drawn.
            if (options == null)
            {
                return;
            }

            if (options.HorizontalGridLineVisibility == Visibility.Visible && options.HorizontalGridLineStroke != null)
            {
                // Drawn along the row's bottom edge, across the full viewport width.
                var y = rowTop + rowHeight;
                target.DrawLine(new Point(0, y), new Point(bounds.Width, y), new Pen(options.HorizontalGridLineStroke, 1));
            }

            if (options.VerticalGridLineVisibility == Visibility.Visible && options.VerticalGridLineStroke != null)
            {
                foreach (var column in columns)
                {
                    // Right edge of the column in target coordinates: a column at 300 with width
                    // 80 and bounds.X at 250 gives x = 130.
                    var x = provider.ColumnWidthManager.GetTablePosition(column.Index) - bounds.X + provider.ColumnWidthManager.GetCellLength(column.Index).Value;
                    // Spans only this row, so the vertical lines are built up row by row.
                    target.DrawLine(new Point(x, rowTop), new Point(x, rowTop + rowHeight), new Pen(options.VerticalGridLineStroke, 1));
                }
            }
        }
    }
}
