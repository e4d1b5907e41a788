/*
 * Draws translucent divider lines over a Grid, one at each boundary between adjacent rows and
 * between adjacent columns. MeasureOverride compares the space offered with the grid's actual size
 * to get horizontal and vertical scale factors. It then calls EnsureVisuals so the line lists
 * match the current definition counts, and measures every line. ArrangeOverride reads those stored
 * scales and each definition's actual size to place the lines, so it depends on a preceding
 * measure pass. Horizontal lines are stacked on top of vertical ones, and no line takes part in
 * hit testing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    public class GridLineOverlay : Panel
    {
        /// <summary>
        /// Stroke width of every line; the arrange methods centre each line on its boundary by
        /// subtracting half its desired size.
        /// </summary>
        private const double GridLineThickness = 2.0;
        private readonly Grid _adornedGrid;
        /// <summary>
        /// Ratio of measured width to the grid's actual width, written by MeasureOverride and read
        /// by both arrange methods; it is 1 when width is unconstrained and 0 when the grid has
        /// zero width.
        /// </summary>
        private double _lastXScale;
        private double _lastYScale;
        /// <summary>
        /// One brush shared by every line of every instance; its alpha byte 0x7F makes lines about
        /// half transparent.
        /// </summary>
        private static Brush _gridLineBrush = new SolidColorBrush(Color.FromArgb(0x7F, 0x63, 0x95, 0xED));
        /// <summary>
        /// Horizontal lines kept in RowDefinitions order; entry i is placed at the bottom edge of
        /// row i.
        /// </summary>
        private readonly List<FrameworkElement> _rows = new List<FrameworkElement>();
        /// <summary>
        /// Vertical lines kept in ColumnDefinitions order; entry i is placed at the right edge of
        /// column i.
        /// </summary>
        private readonly List<FrameworkElement> _columns = new List<FrameworkElement>();

        public GridLineOverlay(Grid grid)
        {
            _adornedGrid = grid;
        }

        /// <summary>
        /// Interior row boundaries only, for example 3 rows need 2 lines; zero or one row
        /// definition, or no grid, gives 0.
        /// </summary>
        private int NeededRowLines
        {
            get
            {
                if (_adornedGrid != null)
                {
                    return Math.Max(0, _adornedGrid.RowDefinitions.Count - 1);
                }
                return 0;
            }
        }
        
        private int NeededColumnLines
        {
            get
            {
                if (_adornedGrid != null)
                {
                    return Math.Max(0, _adornedGrid.ColumnDefinitions.Count - 1);
                }
                return 0;
            }
        }
        
        /// <summary>
        /// For example, an offered width of 300 against a grid 150 wide gives _lastXScale 2, while
        /// infinity keeps the grid's own width with scale 1.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            double width;
            if (Double.IsPositiveInfinity(availableSize.Width))
            {
                _lastXScale = 1;
                width = _adornedGrid.ActualWidth;
            }
            else
            {
                width = availableSize.Width;
                _lastXScale = (_adornedGrid.ActualWidth == 0) ? 0 : width / _adornedGrid.ActualWidth;
            }
            double height;
            if (Double.IsPositiveInfinity(availableSize.Height))
            {
                _lastYScale = 1;
                height = _adornedGrid.ActualHeight;
            }
            else
            {
                height = availableSize.Height;
                _lastYScale = (_adornedGrid.ActualHeight == 0) ? 0 : height / _adornedGrid.ActualHeight;
            }

            // Must run before measuring and arranging, because the arrange loops index the
            // definitions by line position and need exactly one line per interior boundary.
            EnsureVisuals();

            // Rows get the full width but unconstrained height, so each reports its natural
            // thickness, which is later used to centre it.
            Size rowAvailableSize = new Size(width, Double.PositiveInfinity);
            Size colAvailableSize = new Size(Double.PositiveInfinity, height);
            foreach (FrameworkElement row in _rows)
            {
                row.Measure(rowAvailableSize);
            }
            
            foreach (FrameworkElement column in _columns)
            {
                column.Measure(colAvailableSize);
            }
            return new Size(width, height);
        }

        /// <summary>
        /// Walks the rows accumulating scaled heights; with rows 40 and 60 high at scale 1 and a
        /// line whose desired height is 2, the first line's top is 0 + 40 - 1 = 39, and the next
        /// boundary is reached from position 40.
        /// </summary>
        private void ArrangeRows()
        {
            double position = 0.0;
            // Each horizontal line spans the whole scaled grid width.
            double finalRowLength = _adornedGrid.ActualWidth * _lastXScale;
            for (int i = 0; i < _rows.Count; i++)
            {
                FrameworkElement row = _rows[i];
                RowDefinition rowDef = _adornedGrid.RowDefinitions[i];
                double desiredCellHeight = rowDef.ActualHeight * _lastYScale;
                double rowTop = position + desiredCellHeight - row.DesiredSize.Height/2.0;
                row.Arrange(new Rect(0.0, rowTop, finalRowLength, row.DesiredSize.Height));
                position += desiredCellHeight;
            }
        }
        
        /// <summary>
        /// Same walk as ArrangeRows along the columns, accumulating scaled widths and centring each
        /// line on a column's right edge.
        /// </summary>
        private void ArrangeColumns()
        {
            double position = 0.0;
            double finalColumnHeight = _adornedGrid.ActualHeight * _lastYScale;
            for (int i = 0; i < _columns.Count; i++)
            {
                FrameworkElement col = _columns[i];
                ColumnDefinition colDef = _adornedGrid.ColumnDefinitions[i];
                double desiredCellWidth = colDef.ActualWidth * _lastXScale;
                double colLeft = position + desiredCellWidth - col.DesiredSize.Width/2.0;
                col.Arrange(new Rect(colLeft, 0.0, col.DesiredSize.Width, finalColumnHeight));
                position += desiredCellWidth;
            }
        }

        /// <summary>
        /// Uses the scales stored by the last MeasureOverride rather than finalSize, and reports
        /// finalSize back unchanged.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            ArrangeRows();
            ArrangeColumns();
            return finalSize;
        }

        /// <summary>
        /// Builds a 100-unit straight path that Stretch.Fill scales to whatever rectangle it is
        /// arranged into; square caps extend both ends by half the thickness.
        /// </summary>
        private FrameworkElement CreateGridLine(Orientation orientation)
        {
            Path p = new Path();
            // Turned off so clicks pass through the overlay to the grid beneath.
            p.IsHitTestVisible = false;
            p.StrokeThickness = GridLineThickness;
            p.Stroke = _gridLineBrush;
            p.Stretch = Stretch.Fill;
            p.StrokeEndLineCap = PenLineCap.Square;
            p.StrokeStartLineCap = PenLineCap.Square;
            PathGeometry data = new PathGeometry();
            PathFigure figure = new PathFigure();
            LineSegment segment = new LineSegment();
            if (orientation == Orientation.Horizontal)
            {
                segment.Point = new Point(100, 0);
            }
            else
            {
                segment.Point = new Point(0, 100);
            }

            figure.StartPoint = new Point(0, 0);
            figure.Segments.Add(segment);
            data.Figures.Add(figure);
            p.Data = data;
            return p;
        }
        
        private void EnsureVisuals()
        {
            EnsureRows();
            EnsureColumns();
        }

        private void EnsureColumns()
        {
            int neededColumns = NeededColumnLines;
            // With no interior boundaries left, every existing line of this kind is detached from
            // the panel and forgotten.
            if (neededColumns == 0)
            {
                _columns.ForEach(element => Children.Remove(element));
                _columns.Clear();
            }
            // Surplus lines are taken from the front; all lines are built alike, so which one goes
            // does not matter.
            while (_columns.Count > neededColumns)
            {
                Children.Remove(_columns[0]);
                _columns.RemoveAt(0);
            }
            while (neededColumns > _columns.Count)
            {
                FrameworkElement line = CreateGridLine(Orientation.Vertical);
                _columns.Add(line);
                // Inserted at the front of Children so vertical lines render beneath the appended
                // horizontal lines.
                Children.Insert(0, line);
            }
        }

        private void EnsureRows()
        {
            int neededRows = NeededRowLines;
            if (neededRows == 0)
            {
                _rows.ForEach(element => Children.Remove(element));
                _rows.Clear();
            }
            
            while (_rows.Count > neededRows)
            {
                Children.Remove(_rows[0]);
                _rows.RemoveAt(0);
            }
            while (neededRows > _rows.Count)
            {
                FrameworkElement line = CreateGridLine(Orientation.Horizontal);
                _rows.Add(line);
                // Appended to Children, so horizontal lines draw above the vertical ones.
                Children.Add(line);
            }
        }
    }
}
