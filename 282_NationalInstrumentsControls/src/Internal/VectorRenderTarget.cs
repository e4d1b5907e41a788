using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Cartesian form of the vector render target. It only builds draw actions and converts between
    /// relative space (0 to 1, origin bottom-left) and screen pixels, and leaves the rest to the
    /// base class.
    /// </summary>
    internal sealed class VectorRenderTarget : VectorRenderTargetBase
    {
        /// <summary>
        /// Passed to the base class as the logging category for this target.
        /// </summary>
        private const string LogCategoryBase = "IVectorRenderTarget (Cartesian)";
        /// <summary>
        /// Constructs a new instance of VectorRenderTarget
        /// </summary>
        /// <param name="targetOwner">The owner of this render target</param>
        public VectorRenderTarget(IRenderTargetOwner targetOwner)
            : base(targetOwner, LogCategoryBase)
        {
        }

        /// <summary>
        /// Constructs a new instance of VectorRenderTarget
        /// </summary>
        /// <param name="targetOwner">The owner of this render target</param>
        /// <param name="renderedContent">The collection to use for rendered content</param>
        public VectorRenderTarget(IRenderTargetOwner targetOwner, NotifyingCollection<UIElement> renderedContent)
            : base(targetOwner, LogCategoryBase, renderedContent)
        {
        }

        /// <summary>
        /// Gets the draw action object for the line.
        /// </summary>
        /// <param name="options">The render target options to use when this action is executed.</param>
        /// <param name="relativeStart">The relative start on the graph.</param>
        /// <param name="relativeEnd">The relative end on the graph.</param>
        /// <returns>The draw action object.</returns>
        protected override VectorDrawAction GetDrawLine(RenderTargetOptions options, Point relativeStart, Point relativeEnd)
        {
            // Points stay relative here; the action is not handed the graph size, unlike the
            // path-based methods.
            return VectorDrawAction.CreateLine(options, relativeStart, relativeEnd);
        }

        /// <summary>
        /// Gets the draw action object for the area.
        /// </summary>
        /// <param name="options">The render target options to use when this action is executed.</param>
        /// <param name="xRelativeValues">The x relative coordinates.</param>
        /// <param name="yRelativeValues">The y relative coordinates.</param>
        /// <returns>The draw action object.</returns>
        protected override VectorDrawAction GetDrawArea(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
        {
            // Passing the current Size ties the iterator to the graph's dimensions at this moment,
            // so a resize needs new actions rather than reuse of this one.
            PathPointsIterator iterator = PathPointsIterator.GetCartesian(xRelativeValues, yRelativeValues, this.Size, PathPointsIterator.Type.Area);
            // The extra true argument is what sets an area apart from the plain line path built in
            // GetDrawLines; both otherwise go through CreatePath.
            return VectorDrawAction.CreatePath(options, iterator, true);
        }

        /// <summary>
        /// Gets the draw action object for the lines.
        /// </summary>
        /// <param name="options">The render target options to use when this action is executed.</param>
        /// <param name="xRelativeValues">The x relative coordinates.</param>
        /// <param name="yRelativeValues">The y relative coordinates.</param>
        /// <returns>The draw action object.</returns>
        protected override VectorDrawAction GetDrawLines(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
        {
            PathPointsIterator iterator = PathPointsIterator.GetCartesian(xRelativeValues, yRelativeValues, this.Size, PathPointsIterator.Type.Lines);
            return VectorDrawAction.CreatePath(options, iterator);
        }

        /// <summary>
        /// Gets the draw action object for the shapes.
        /// </summary>
        /// <param name="options">The render target options to use when this action is executed.</param>
        /// <param name="xRelativeValues">The x relative coordinates.</param>
        /// <param name="yRelativeValues">The y relative coordinates.</param>
        /// <param name="shape">The shape to draw.</param>
        /// <param name="shapeSize">The shape size.</param>
        /// <returns>The draw action object.</returns>
        protected override VectorDrawAction GetDrawShapes(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, PointShape shape, Size shapeSize)
        {
            // The Shapes iterator type yields the individual point positions where markers are
            // placed, rather than segments that join them.
            PathPointsIterator iterator = PathPointsIterator.GetCartesian(xRelativeValues, yRelativeValues, this.Size, PathPointsIterator.Type.Shapes);
            // The final false is passed on unchanged; whatever behaviour it selects in
            // CreateShapesPath applies to every marker in this buffer.
            return VectorDrawAction.CreateShapesPath(options, iterator, shape, shapeSize, false);
        }

        /// <summary>
        /// Gets the draw action object for the constant line.
        /// </summary>
        /// <param name="options">The render target options to use when this action is executed.</param>
        /// <param name="orientation">The orientation of the line.</param>
        /// <param name="relativeValue">The relative position of the line.</param>
        /// <returns>The draw action object.</returns>
        protected override VectorDrawAction GetDrawConstantLine(RenderTargetOptions options, Orientation orientation, double relativeValue)
        {
            // The helper turns a single relative value into two end points that span the plot
            // along the given orientation.
            Pair<Point, Point> points = RenderTargetHelper.GetConstantPoints(orientation, relativeValue);
            return VectorDrawAction.CreateLine(options, points.Item1, points.Item2);
        }

        /// <summary>
        /// Gets the draw action objects for the constant lines using a buffer.
        /// </summary>
        /// <param name="options">The render target options to use when this action is executed.</param>
        /// <param name="orientation">The orientation of the lines.</param>
        /// <param name="relativeValues">The relative positions of the lines.</param>
        /// <returns>The draw action objects.</returns>
        protected override IEnumerable<VectorDrawAction> GetDrawConstantLines(RenderTargetOptions options, Orientation orientation, Buffer<double> relativeValues)
        {
            // All constant lines are packed into one pair of x and y buffers so they can be drawn
            // as a single path instead of one action per line.
            Pair<Buffer<double>, Buffer<double>> xyLines = RenderTargetHelper.GetConstantLinesPoints(orientation, relativeValues);
            PathPointsIterator iterator = PathPointsIterator.GetCartesian(xyLines.Item1, xyLines.Item2, Size, PathPointsIterator.Type.Lines);
            // Yields exactly one action for the whole buffer. Because this is an iterator, the
            // buffers are read and the path is built only when the caller enumerates the result.
            yield return VectorDrawAction.CreatePath(options, iterator);
        }

        /// <summary>
        /// Gets the draw action object for the constant line.
        /// </summary>
        /// <param name="options">The render target options to use when this action is executed.</param>
        /// <param name="orientation">The orientation of the line.</param>
        /// <param name="relativeStart">The relative starting position of the line.</param>
        /// <param name="relativeLength">The length of the line.</param>
        /// <param name="startScreenOffset">The value to shift the line away from the start, towards the end. This is to compensate for antialiasing being cut off at the plotarea's beginning.</param>
        /// <param name="endScreenOffset">The value to shift the line away from the end, towards the start. This is to compensate for antialiasing being cut off at the plotarea's end.</param>
        /// <returns>The draw action object.</returns>
        protected override VectorDrawAction GetDrawConstantLine(RenderTargetOptions options, Orientation orientation, Point relativeStart, double relativeLength, double startScreenOffset, double endScreenOffset)
        {
            // The screen offsets are in pixels, so the helper needs both converters: it moves the
            // relative ends into screen space, applies the offsets there, and converts them back.
            var constantPoints = RenderTargetHelper.GetConstantPoints(orientation, relativeStart, relativeLength, startScreenOffset, endScreenOffset,
                RelativeToScreen, ScreenToRelative);
            // A null result means the helper produced no line for these inputs, so no draw action
            // is returned and callers must accept null.
            if (constantPoints == null)
            {
                return null;
            }

            return VectorDrawAction.CreateLine(options, constantPoints.Item1, constantPoints.Item2);
        }

        /// <summary>
        /// Gets the draw action object for the shape.
        /// </summary>
        /// <param name="options">The render target options to use when this action is executed.</param>
        /// <param name="relativePosition">The relative position.</param>
        /// <param name="shape">The shape to draw.</param>
        /// <param name="shapeSize">The shape size.</param>
        /// <returns>The draw action object.</returns>
        protected override VectorDrawAction GetDrawShape(RenderTargetOptions options, Point relativePosition, PointShape shape, Size shapeSize)
        {
            // Position stays relative, as in GetDrawLine; only the buffer-based methods pass the
            // graph size.
            return VectorDrawAction.CreateShapePath(options, relativePosition, shape, shapeSize);
        }

        /// <summary>
        /// Gets the draw action object for the value presenter.
        /// </summary>
        /// <param name="presenter">The value presenter to use for drawing.</param>
        /// <param name="presenterArgs">The value presenter arguments to be used when this action is executed.</param>
        /// <param name="value">The value to be shown.</param>
        /// <param name="relativePosition">The relative position relative to the graph.</param>
        /// <param name="alignment">The alignment in relation to the position.</param>
        /// <param name="horizontalOffset">The horizontal offset from the position, applied after the alignment offset.</param>
        /// <param name="verticalOffset">The vertical offset from the position, applied after the alignment offset.</param>
        /// <param name="bounds">The available space constraints.</param>
        /// <returns>The draw action object.</returns>
        protected override VectorDrawAction GetDrawValue<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value,
            Point relativePosition, PointAlignment alignment, double horizontalOffset, double verticalOffset, Size bounds)
        {
            // Offsets are applied after alignment, as the parameter docs state, and bounds limit
            // the space the presenter may use.
            return VectorDrawAction.CreateValue(presenter, presenterArgs, value, relativePosition, alignment, horizontalOffset, verticalOffset, bounds);
        }

        /// <summary>
        /// Converts a screen coordinate to a relative coordinate.
        /// </summary>
        /// <param name="screenPosition">The screen position.</param>
        /// <param name="size">The size of the graph at the time the conversion is done.</param>
        /// <returns>The relative position.</returns>
        protected override Point ScreenToRelativeCore(Point screenPosition, Size size)
        {
            // Inverse of RelativeToScreenCore, so a round trip returns the starting point.
            // Example: screen (100, 50) on a 400x200 graph gives relative (0.25, 0.75). A zero
            // width or height divides by zero and yields infinity or NaN, not an exception.
            return new Point(screenPosition.X / size.Width, 1 - (screenPosition.Y / size.Height));
        }
        /// <summary>
        /// Converts a relative coordinate to a screen coordinate.
        /// </summary>
        /// <param name="relativePosition">The relative position.</param>
        /// <param name="size">The size of the graph at the time the conversion is done.</param>
        /// <returns>The screen position.</returns>
        protected override Point RelativeToScreenCore(Point relativePosition, Size size)
        {
            // Flips Y because relative space has its origin at the bottom-left and WPF screen
            // space at the top-left. Example: relative (0.25, 0.75) on a 400x200 graph gives
            // screen (100, 50).
            return new Point(relativePosition.X * size.Width, (1 - relativePosition.Y) * size.Height);
        }
    }
}
