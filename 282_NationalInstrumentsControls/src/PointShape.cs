using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a shape, such as diamond, rectangle, cross, that is used to target a point.
    /// </summary>
    /// <remarks>
    /// Instances of the <see cref="PointShape"/> class can be immutable. 
    /// It is recommended to use one of the provided instances, such as <see cref="PointShape.Ellipse"/>, 
    /// or you can create your own by deriving from this class.
    /// </remarks>
    [TypeConverter(typeof(EnumObjectConverter<PointShape>))]
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    public abstract class PointShape : EnumObject
    {
        /// <summary>
        /// Wraps a FigureCreator that was built as stable, and always reports itself as stable so
        /// that its cached rendering state can be reused.
        /// </summary>
        private sealed class PointShapeImpl : PointShape
        {
            internal PointShapeImpl(FigureCreator shapeInstance)
            {
                _shapeInstance = shapeInstance;
            }

            /// <summary>
            /// Every built-in instance is created with stable set to true, and this value matches
            /// that.
            /// </summary>
            public override bool IsStable { get { return true; } }

            /// <summary>
            /// Gets the name of this instance.
            /// </summary>
            /// <returns>The name.</returns>
            public override string Name { get { return _shapeInstance.Name; } }

            internal override ShapeType ShapeType
            {
                get
                {
                    return _shapeInstance.ShapeType;
                }
            }

            public override void DrawShape(StreamGeometryContext context, Rect boundingBox)
            {
                _shapeInstance.DrawShape(context, boundingBox);
            }

            private readonly FigureCreator _shapeInstance;
        }

        #region Stable Well-Known PointShape instances

        /// <summary>
        /// Gets a <see cref="PointShape"/> that is in the shape of a diamond.
        /// </summary>
        public static PointShape Diamond { get; } = 
            new PointShapeImpl(FigureCreator.Create(ShapeType.Diamond, isFilled: true));

        /// <summary>
        /// Gets a <see cref="PointShape"/> that is in the shape of an ellipse.
        /// </summary>
        public static PointShape Ellipse { get; } = 
            new PointShapeImpl(FigureCreator.Create(ShapeType.Ellipse, isFilled: true));

        /// <summary>
        /// Gets a <see cref="PointShape"/> that is in the shape of in inward triangle.
        /// </summary>
        public static PointShape InwardTriangle { get; } = 
            new PointShapeImpl(FigureCreator.Create(ShapeType.InwardTriangle, isFilled: true));

        /// <summary>
        /// Gets a <see cref="PointShape"/> that is in the shape of an outward triangle.
        /// </summary>
        public static PointShape OutwardTriangle { get; } = 
            new PointShapeImpl(FigureCreator.Create(ShapeType.OutwardTriangle, isFilled: true));

        /// <summary>
        /// Gets a <see cref="PointShape"/> that is in the shape of a normal square or rectangle.
        /// </summary>
        public static PointShape Rectangle { get; } = 
            new PointShapeImpl(FigureCreator.Create(ShapeType.Rectangle, isFilled: true));

        /// <summary>
        /// Gets a <see cref="PointShape"/> is the shape of an "X".
        /// </summary>
        public static PointShape Cross { get; } = 
            new PointShapeImpl(FigureCreator.Create(ShapeType.Cross, isFilled: true));

        /// <summary>
        /// Gets a <see cref="PointShape"/> is the shape of a "+".
        /// </summary>
        public static PointShape Plus { get; } = 
            new PointShapeImpl(FigureCreator.Create(ShapeType.Plus, isFilled: true));

        #endregion

        /// <summary>
        /// Gets a value that indicates if this shape is stable.
        /// </summary>
        /// <remarks>
        /// Unstable shapes are those created by any classes in user code that derive from <see cref="PointShape"/>.
        /// The well-known, static shapes provided, such as <see cref="Ellipse"/>, are stable, meaning some internal state
        /// associated with rendering each shape instance is cached. Stable shapes are necessary when using a progressive graphics surface.
        /// <para/>
        /// If you are writing your own class that derives from <see cref="PointShape"/> and you know you will be using this
        /// class with a progressive graphics surface, you should consider overriding this property to return <see langword="true"/> to
        /// avoid unnecessary cache misses.
        /// </remarks>
        /// <value>
        /// <see langword="True"/> if this instance is stable; otherwise, <see langword="false"/>.
        /// </value>
        public virtual bool IsStable
        {
            // False by default, so derived shapes that do not override this get no cached
            // rendering state.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the type of the underlying enumeration.
        /// </summary>
        /// <returns>The <see cref="Type"/> of the underlying enumeration.</returns>
        public sealed override Type UnderlyingType
        {
            // Sealed so that every derived shape reports the same underlying type, which lets the
            // type converter and EnumObject handle built-in and custom shapes together.
            get
            {
                return typeof(PointShape);
            }
        }

        internal virtual ShapeType ShapeType
        {
            // Shapes derived outside this assembly cannot override this internal member and always
            // report UserDefined.
            get
            {
                return ShapeType.UserDefined;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointShape"/> class.
        /// </summary>
        protected PointShape()
        {
        }

        /// <summary>
        /// Draws the shape to the given geometry context.
        /// </summary>
        /// <param name="context">Drawing context of the geometry to be rendered.</param>
        /// <param name="boundingBox">Bounds expressed in pixels at which this target should be rendered.</param>
        public abstract void DrawShape(StreamGeometryContext context, Rect boundingBox);
    }
}
