// Written new: declared nowhere in the tree. The polar render and data plot areas create it as their vector render
// target; it is the polar form of VectorRenderTarget (relative X is the fraction of a turn, relative Y the fraction of
// the radius), built on the polar draw actions and path iterator that VectorDrawAction and PathPointsIterator hold.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Polar form of the vector render target.
    /// </summary>
    internal sealed class PolarRenderTarget : VectorRenderTargetBase
    {
        private const string LogCategoryBase = "IVectorRenderTarget (Polar)";

        public PolarRenderTarget(IRenderTargetOwner targetOwner)
            : base(targetOwner, LogCategoryBase)
        {
        }

        protected override VectorDrawAction GetDrawLine(RenderTargetOptions options, Point relativeStart, Point relativeEnd)
        {
            return VectorDrawAction.CreatePolarLine(options, relativeStart, relativeEnd);
        }

        protected override VectorDrawAction GetDrawArea(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
        {
            var iterator = PathPointsIterator.GetPolar(xRelativeValues, yRelativeValues, Size, PathPointsIterator.Type.Area);
            return VectorDrawAction.CreatePath(options, iterator, true, true);
        }

        protected override VectorDrawAction GetDrawLines(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
        {
            var iterator = PathPointsIterator.GetPolar(xRelativeValues, yRelativeValues, Size, PathPointsIterator.Type.Lines);
            return VectorDrawAction.CreatePath(options, iterator, false, true);
        }

        protected override VectorDrawAction GetDrawShapes(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, PointShape shape, Size shapeSize)
        {
            var iterator = PathPointsIterator.GetPolar(xRelativeValues, yRelativeValues, Size, PathPointsIterator.Type.Shapes);
            return VectorDrawAction.CreateShapesPath(options, iterator, shape, shapeSize, true);
        }

        /// <summary>
        /// A constant angle (the horizontal, angular axis) is a radial line; a constant radius (the vertical, radius axis)
        /// is a circle, whose draw action takes the radius in the relative units 0 to 0.5.
        /// </summary>
        protected override VectorDrawAction GetDrawConstantLine(RenderTargetOptions options, Orientation orientation, double relativeValue)
        {
            return orientation == Orientation.Horizontal
                ? VectorDrawAction.CreatePolarRadialLine(options, relativeValue)
                : VectorDrawAction.CreatePolarAngularLine(options, relativeValue * 0.5);
        }

        protected override IEnumerable<VectorDrawAction> GetDrawConstantLines(RenderTargetOptions options, Orientation orientation, Buffer<double> relativeValues)
        {
            foreach (var relativeValue in relativeValues)
            {
                yield return GetDrawConstantLine(options, orientation, relativeValue);
            }
        }

        protected override VectorDrawAction GetDrawConstantLine(RenderTargetOptions options, Orientation orientation, Point relativeStart, double relativeLength, double startScreenOffset, double endScreenOffset)
        {
            return orientation == Orientation.Horizontal
                ? VectorDrawAction.CreatePolarLine(options, relativeStart, new Point(relativeStart.X, relativeStart.Y + relativeLength))
                : VectorDrawAction.CreatePolarAngularLine(options, relativeStart.Y * 0.5);
        }

        protected override VectorDrawAction GetDrawShape(RenderTargetOptions options, Point relativePosition, PointShape shape, Size shapeSize)
        {
            return VectorDrawAction.CreateShapePath(options, PolarCoordinateHelper.RelativeRadialToCartesianNormal(relativePosition), shape, shapeSize);
        }

        protected override Point ScreenToRelativeCore(Point screenPosition, Size size)
        {
            return PolarCoordinateHelper.ScreenToRelative(screenPosition, size);
        }

        protected override Point RelativeToScreenCore(Point relativePosition, Size size)
        {
            return PolarCoordinateHelper.RelativeToScreen(relativePosition, size);
        }
    }
}
