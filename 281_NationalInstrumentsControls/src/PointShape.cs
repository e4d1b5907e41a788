using NationalInstruments;
using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>Represents a shape to use when drawing points in plots.</summary>
    /// <remarks>
    /// For convenience, the following common shapes are provided as singleton
    /// instances: <see cref="Ellipse"/>, <see cref="Rectangle"/>, <see cref="InwardTriangle"/>, <see cref="OutwardTriangle"/>, and <see cref="Diamond"/>.
    /// </remarks>
    [System.ComponentModel.TypeConverter(typeof(NationalInstruments.Controls.Converters.EnumObjectConverter<NationalInstruments.Controls.PointShape>))]
    public abstract class PointShape : EnumObject
    {
        /// <summary>
        /// Each built-in shape is a single static instance, so the same property always returns the
        /// same object.
        /// </summary>
        private static readonly PointShape _diamondInstance = new PointShapeImpl(new FigureCreator(ShapeType.Diamond, true));
        private static readonly PointShape _ellipseInstance = new PointShapeImpl(new FigureCreator(ShapeType.Ellipse, true));
        private static readonly PointShape _inwardTriangleInstance = new PointShapeImpl(new FigureCreator(ShapeType.InwardTriangle, true));
        private static readonly PointShape _outwardTriangleInstance = new PointShapeImpl(new FigureCreator(ShapeType.OutwardTriangle, true));
        private static readonly PointShape _rectangleInstance = new PointShapeImpl(new FigureCreator(ShapeType.Rectangle, true));

        /// <summary>Creates a path figure within the bounding box to represent the point.</summary>
        /// <param name="boundingBox">The bounding box to create the figure within.</param>
        /// <returns>A path figure representing the point.</returns>
        public abstract PathFigure CreateFigure(Rect boundingBox);

        /// <summary>Creates a path figure within the default bounding box to represent the point.</summary>
        /// <returns>A path figure representing the point.</returns>
        public PathFigure CreateFigure()
        {
            // Equivalent to passing FigureCreator.DefaultBoundingBox explicitly.
            return CreateFigure(FigureCreator.DefaultBoundingBox);
        }

        /// <summary>Gets a singleton instance of a diamond point shape.</summary>
        public static PointShape Diamond
        {
            get { return _diamondInstance; }
        }

        /// <summary>Gets a singleton instance of an ellipse point shape.</summary>
        public static PointShape Ellipse
        {
            get { return _ellipseInstance; }
        }

        /// <summary>Gets a singleton instance of an inward-facing triangle point shape.</summary>
        public static PointShape InwardTriangle
        {
            get { return _inwardTriangleInstance; }
        }

        /// <summary>Gets a singleton instance of an outward-facing triangle point shape.</summary>
        public static PointShape OutwardTriangle
        {
            get { return _outwardTriangleInstance; }
        }

        /// <summary>Gets a singleton instance of a rectangle point shape.</summary>
        public static PointShape Rectangle
        {
            get { return _rectangleInstance; }
        }

        /// <summary>Gets the underlying type of the enum object.</summary>
        public sealed override Type UnderlyingType
        {
            // Sealed, so every subclass, including user-defined shapes, reports PointShape as its
            // underlying type.
            get { return typeof(PointShape); }
        }

        /// <summary>
        /// Only the built-in instances report a specific shape type; any other subclass reports
        /// UserDefined.
        /// </summary>
        internal virtual ShapeType ShapeType
        {
            get { return ShapeType.UserDefined; }
        }

        /// <summary>
        /// Returns false for every shape not derived from PointShapeImpl; the built-in shapes
        /// delegate to their FigureCreator.
        /// </summary>
        internal virtual bool VerifyFigure(PathFigure figure, Rect boundingBox)
        {
            return false;
        }

        /// <summary>
        /// Private, so the five static instances are the only objects of this type. All behavior,
        /// Name included, comes from the wrapped FigureCreator.
        /// </summary>
        private sealed class PointShapeImpl : PointShape
        {
            private FigureCreator _shapeInstance;

            internal PointShapeImpl(FigureCreator shapeInstance)
            {
                _shapeInstance = shapeInstance;
            }

            internal override ShapeType ShapeType
            {
                get
                {
                    return _shapeInstance.ShapeType;
                }
            }

            internal override bool VerifyFigure(PathFigure figure, Rect boundingBox)
            {
                return _shapeInstance.VerifyFigure(figure, boundingBox);
            }

            public override PathFigure CreateFigure(Rect boundingBox)
            {
                return _shapeInstance.CreateFigure(boundingBox);
            }

            /// <summary>Gets the unique name for the enum object.</summary>
            public override string Name
            {
                get
                {
                    return _shapeInstance.Name;
                }
            }
        }
    }
}
