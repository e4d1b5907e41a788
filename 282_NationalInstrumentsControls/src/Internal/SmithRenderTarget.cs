/*
 * Turns generic vector drawing requests into Smith chart geometry. Line, area and shape buffers go
 * through PathPointsIterator.GetSmith with the target size and the options' impedance flag, then
 * become arc or shape path actions. Constant lines become circles: angular circles for horizontal
 * orientation and radial circles for vertical. Screen and relative conversions go through
 * SmithCoordinateHelper and always use impedance mode, whatever the options say.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;


namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Smith IRenderTarget implementation.
    /// </summary>
    internal sealed class SmithRenderTarget : VectorRenderTargetBase
    {
        /// <summary>
        /// Log category passed to the base by both constructors.
        /// </summary>
        private const string LogCategoryBase = "IVectorRenderTarget (Smith)";

        #region Constructor

        public SmithRenderTarget(IRenderTargetOwner owner)
            : base(owner, LogCategoryBase)
        {

        }

        public SmithRenderTarget(IRenderTargetOwner targetOwner, NotifyingCollection<UIElement> renderedContent)
            : base(targetOwner, LogCategoryBase, renderedContent)
        {
        }

        #endregion

        protected override VectorDrawAction GetDrawLine(RenderTargetOptions options, Point relativeStart, Point relativeEnd)
        {
            // A single segment uses a dedicated Smith line action instead of the path iterator.
            return VectorDrawAction.CreateSmithLine(options, relativeStart, relativeEnd);
        }

        protected override VectorDrawAction GetDrawArea(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
        {
            // The area goes through the same Smith path conversion as lines and differs only in
            // the iterator type.
            var renderBuffer = PathPointsIterator.GetSmith(xRelativeValues, yRelativeValues, Size, PathPointsIterator.Type.Area, options.IsImpedance);
            return VectorDrawAction.CreateArcs(options, renderBuffer);
        }

        protected override VectorDrawAction GetDrawLines(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
        {
            var renderBuffer = PathPointsIterator.GetSmith(xRelativeValues, yRelativeValues, Size, PathPointsIterator.Type.Lines, options.IsImpedance);
            return VectorDrawAction.CreateArcs(options, renderBuffer);
        }

        protected override VectorDrawAction GetDrawConstantLine(RenderTargetOptions options, Orientation orientation, double relativeValue)
        {
            if (orientation.IsHorizontal())
            {
                return VectorDrawAction.CreateSmithAngularCircle(options, relativeValue);
            }
            else
            {
                return VectorDrawAction.CreateSmithRadialCircle(options, relativeValue);
            }
        }

        protected override IEnumerable<VectorDrawAction> GetDrawConstantLines(RenderTargetOptions options, Orientation orientation, Buffer<double> relativeValues)
        {
            // Yields lazily, one circle per relative value, so actions are built only as the
            // caller enumerates.
            foreach (var relativeValue in relativeValues)
            {
                yield return GetDrawConstantLine(options, orientation, relativeValue);
            }
        }

        protected override VectorDrawAction GetDrawConstantLine(RenderTargetOptions options, Orientation orientation, Point relativeStart, double relativeLength, double startScreenOffset, double endScreenOffset)
        {
            // Only one coordinate of the start is used: Y for horizontal and X for vertical. The
            // length and both screen offsets are ignored.
            var value = orientation.IsHorizontal()
                ? relativeStart.Y
                : relativeStart.X;

            return GetDrawConstantLine(options, orientation, value);
        }

        protected override VectorDrawAction GetDrawShape(RenderTargetOptions options, Point relativePosition, PointShape shape, Size shapeSize)
        {
            // A single shape is positioned from the relative polar form of its point, an angle
            // fraction and a radius, computed from the chart's Cartesian position.
            return VectorDrawAction.CreateShapePath(options, SmithCoordinateHelper.GetRealRelativePointInPolar(relativePosition, options.IsImpedance), shape, shapeSize);
        }

        protected override VectorDrawAction GetDrawShapes(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, PointShape shape, Size shapeSize)
        {
            var shapeBuffer = PathPointsIterator.GetSmith(xRelativeValues, yRelativeValues, Size, PathPointsIterator.Type.Shapes, options.IsImpedance);
            return VectorDrawAction.CreateShapesPath(options, shapeBuffer, shape, shapeSize, true);
        }

        protected override Point ScreenToRelativeCore(Point screenPosition, Size size)
        {
            // Impedance mode is fixed here, so admittance charts also convert screen points with
            // the impedance formula.
            return SmithCoordinateHelper.ScreenToRelative(screenPosition, size, true);
        }

        protected override Point RelativeToScreenCore(Point relativePosition, Size size)
        {
            // The inverse of ScreenToRelativeCore, which also always works in impedance mode.
            return SmithCoordinateHelper.RelativeToScreen(relativePosition, size);
        }
    }
}
