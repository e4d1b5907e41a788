using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using System;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides the render data for the drawing part of the <c>Meter</c> control.
    /// </summary>
    [CLSCompliant(false)]
    public class MeterRenderData : NineGridData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MeterRenderData" /> class.
        /// </summary>
        public MeterRenderData()
        {
            // Stretching in both directions makes the meter shape fill the whole arranged area.
            ChangeDefaultHorizontalAlignment(HorizontalAlignment.Stretch);
            ChangeDefaultVerticalAlignment(VerticalAlignment.Stretch);
        }

        /// <summary>
        /// Gets a value indicating whether there is nothing to be rendered for the specified initial value.
        /// </summary>
        /// <returns>True if nothing to be rendered for the specified initial value; otherwise, False.</returns>
        protected override bool NothingToRender
        {
            // The meter background is drawn even for zero or default sizes.
            get { return false; }
        }

        /// <summary>
        /// The distance from the inner spindle to the vertical center.
        /// </summary>
        public double SpindleCenterOffset { get; set; }

        /// <summary>
        /// The name of the theme color used to fill the meter.
        /// </summary>
        public string ThemeColorName { get; set; }

        /// <summary>
        /// Size of the corner arcs at the bottom of the meter.
        /// </summary>
        public Size CornerArcSize { get; set; }

        /// <summary>
        /// Renders the contents onto the specified <see cref="DrawingContext" /> object.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element.</param>
        /// <param name="renderSize">The size that the UI element should assume while rendering.</param>
        /// <param name="arrangeSize">The final arrange size.</param>
        protected override void RenderCore(DrawingContext drawingContext, SMSize renderSize, SMSize arrangeSize)
        {
            // The shape is built in a size grown by the margins; the transform below shrinks it
            // back. For example, 100 wide with margins of 5 and 5 is built 110 wide and then
            // scaled by 100/110.
            var ticksRenderSize = new SMSize(renderSize.Width + (float)(Margin.Left + Margin.Right), renderSize.Height + (float)(Margin.Top + Margin.Bottom));
            var renderGeometry = new PathGeometry();
            // The top arc spans the full width with a radius of half the width, so it forms a half
            // circle. It ends SpindleCenterOffset above the bottom, level with its start point.
            var circleArcSegment = new ArcSegment(new Point(ticksRenderSize.Width, ticksRenderSize.Height - SpindleCenterOffset), new Size(ticksRenderSize.Width / 2f, ticksRenderSize.Width / 2f), 0, false, SweepDirection.Clockwise, false);
            var topRightCornerLineSegment = new LineSegment(new Point(ticksRenderSize.Width, ticksRenderSize.Height - CornerArcSize.Height), false);
            var bottomRightCornerArcSegment = new ArcSegment(new Point(ticksRenderSize.Width - CornerArcSize.Width, ticksRenderSize.Height), CornerArcSize, 0, false, SweepDirection.Clockwise, false);
            var bottomLeftCornerLineSegment = new LineSegment(new Point(CornerArcSize.Width, ticksRenderSize.Height), false);
            var bottomLeftCornerArcSegment = new ArcSegment(new Point(0, ticksRenderSize.Height - CornerArcSize.Height), CornerArcSize, 0, false, SweepDirection.Clockwise, false);
            // Closes the outline back up to the start point. Each segment is unstroked, and the
            // brush draws only the fill.
            var topLeftCornerLineSegment = new LineSegment(new Point(0, ticksRenderSize.Height - SpindleCenterOffset), false);
            var pathFigure = new PathFigure { StartPoint = new Point(0, ticksRenderSize.Height - SpindleCenterOffset) };
            pathFigure.Segments.Add(circleArcSegment);
            pathFigure.Segments.Add(topRightCornerLineSegment);
            pathFigure.Segments.Add(bottomRightCornerArcSegment);
            pathFigure.Segments.Add(bottomLeftCornerLineSegment);
            pathFigure.Segments.Add(bottomLeftCornerArcSegment);
            pathFigure.Segments.Add(topLeftCornerLineSegment);
            renderGeometry.Figures.Add(pathFigure);
            Brush brush = (Brush)ResolveBrush(ThemeColorName);

            // The scale is applied about the relative center (0.5, 0.5). These are absolute
            // coordinates, so shrinking happens around a point near the top-left rather than the
            // shape's middle.
            var transform = new ScaleTransform((ticksRenderSize.Width - Margin.Left - Margin.Right) / ticksRenderSize.Width, (ticksRenderSize.Height - Margin.Top - Margin.Bottom) / ticksRenderSize.Height, 0.5, 0.5);

            // Pop must match this push so the transform does not leak into later drawing.
            drawingContext.PushTransform(transform);
            drawingContext.DrawGeometry(brush, null, renderGeometry);
            drawingContext.Pop();
        }
    }
}
