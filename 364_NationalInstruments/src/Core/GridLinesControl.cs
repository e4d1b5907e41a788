using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Control that draws grid lines over its area.
    /// </summary>
    public class GridLinesControl : Grid
    {
        /// <summary>
        /// The grid size DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty GridSizeProperty = DependencyProperty.Register(
            "GridSize",
            typeof(Size),
            typeof(GridLinesControl),
            new FrameworkPropertyMetadata(
                new Size(1.0, 1.0),
                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Initializes a new instance of the GridLinesControl class
        /// </summary>
        public GridLinesControl()
        {
            // Hit testing is off so the grid never takes mouse input meant for the design surface
            // beneath it.
            IsHitTestVisible = false;
        }

        /// <summary>
        /// Gets or sets the distance between the grid lines.
        /// </summary>
        public Size GridSize
        {
            get => (Size)GetValue(GridSizeProperty);
            set => SetValue(GridSizeProperty, value);
        }

        /// <summary>
        /// Draws the grid lines.
        /// </summary>
        /// <param name="drawingContext">Drawing context.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // The whole rendered area is covered from the origin, so a resize re-renders through
            // the AffectsRender and layout paths.
            var rect = new SMRect(0, 0, ActualWidth, ActualHeight);

            DrawGrid(drawingContext, rect);
        }

        /// <summary>
        /// Draws the grid.
        /// </summary>
        /// <param name="drawingContext">Drawing context to use for drawing the grid.</param>
        /// <param name="rect">The rectangle to draw the grid within.</param>
        protected virtual void DrawGrid(DrawingContext drawingContext, SMRect rect)
        {
            UIHelpers.DrawGrid(drawingContext, UIHelpers.StandardGridPen, rect, (SMSize)GridSize);
        }
    }

    /// <summary>
    /// A GridLinesControl that renders with dots instead of lines
    /// </summary>
    public class GridDotsControl : GridLinesControl
    {
        /// <summary>
        /// Draws the grid with dots instead of lines.
        /// </summary>
        /// <param name="drawingContext">Drawing context to use for drawing the grid.</param>
        /// <param name="rect">The rectangle to draw the grid within.</param>
        protected override void DrawGrid(DrawingContext drawingContext, SMRect rect)
        {
            // The final argument is passed as 1.0 to the dot grid helper; the spacing still comes
            // from GridSize.
            UIHelpers.DrawDotGrid(drawingContext, rect, (SMSize)GridSize, 1.0);
        }
    }
}
