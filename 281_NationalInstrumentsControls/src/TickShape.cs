using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>Represents a shape to use when drawing major ticks on a graph.</summary>
    [TypeConverter(typeof(EnumObjectConverter<TickShape>))]
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    public abstract class TickShape : EnumObject
    {
        /// <summary>
        /// Draws this tick shape into the given geometry when mapped into the given bounding box.
        /// </summary>
        /// <param name="context">
        /// Context object that represents the <see cref="StreamGeometry"/> to draw this 
        /// shape on. The target is provided as a context to make it convenient to combine
        /// multiple shapes into a single geometry. 
        /// </param>
        /// <param name="boundingBox">
        /// Bounding box that this shape should be bound to.
        /// </param>
        /// <remarks>Implemented with a <see cref="Path"/> instead the drawing primitive.</remarks> 
        public abstract void DrawShape(StreamGeometryContext context, Rect boundingBox);

        /// <summary>Represents the underlying type of the <see cref="TickShape"/>.</summary>
        public sealed override Type UnderlyingType
        {
            // Sealed so every shape, built in or derived, reports the same underlying type to the
            // EnumObject machinery.
            get { return typeof(TickShape); }
        }

        /// <summary>
        /// Gets whether or not this tick is filled. StrokeThickness is set accordingly.
        /// </summary>
        public abstract bool IsFilled { get; }

        /// <summary>
        /// Custom subclasses report UserDefined; only the built-in shapes pass through the type of
        /// the figure they wrap.
        /// </summary>
        internal virtual ShapeType ShapeType
        {
            get { return ShapeType.UserDefined; }
        }

        /// <summary>
        /// Provides a way to shortcut the usual process of updating the IStreamGeometryContext that's
        /// referenced by the Path tag. We can call UpdateTickMark(@this.tickPath) instead.
        /// </summary>
        /// <param name="tickPath">Path tag to be updated with new tick mark shape.</param>
        internal Path UpdateTickMark(ref Path tickPath)
        {
            // A null path is created on first use with Fill stretch, so the figure drawn in the
            // default bounding box scales to whatever size the path is given.
            if (tickPath == null)
            {
                // The caller's reference is replaced through ref, so the same variable holds the
                // path for later calls and the path is reused from then on.
                tickPath = new Path { Stretch = System.Windows.Media.Stretch.Fill };
            }

            var geometry = new StreamGeometry();
            // Disposing the context closes the geometry; it must happen before Freeze, or the
            // geometry is frozen while still open.
            using (var context = geometry.Open())
            {
                DrawShape(context, FigureCreator.DefaultBoundingBox);
            }

            // Freezing makes the geometry read-only and lets it be shared and rendered without
            // change notification.
            geometry.Freeze();
            tickPath.Data = geometry;
            // Filled shapes get no stroke so the outline does not widen them; outline shapes get a
            // stroke 1 thick so they are visible at all.
            tickPath.StrokeThickness = IsFilled ? 0 : 1;

            return tickPath;
        }

        /// <summary>
        /// Wraps a figure creator so each built-in shape forwards its name, fill and drawing to it;
        /// only the built-in static shapes below use it.
        /// </summary>
        sealed class TickShapeImpl : TickShape
        {
            private readonly FigureCreator _shapeInstance;
            internal TickShapeImpl(FigureCreator shapeInstance)
            {
                _shapeInstance = shapeInstance;
            }

            /// <summary>Gets the localized, displayable name of the object.</summary>
            public override string Name
            {
                get { return _shapeInstance.Name; }
            }

            public override bool IsFilled
            {
                get { return _shapeInstance.IsFilled; }
            }

            internal override ShapeType ShapeType
            {
                get { return _shapeInstance.ShapeType; }
            }

            public override void DrawShape(StreamGeometryContext context, Rect boundingBox)
            {
                _shapeInstance.DrawShape(context, boundingBox);
            }
        }

        /// <summary>Represents a < &gt; shape.</summary>
        public static TickShape Diamond { get; } = new TickShapeImpl(FigureCreator.Create(ShapeType.Diamond, true));

        /// <summary>Represents a &lt; &gt; shape.</summary>
        public static TickShape DiamondOutline { get; } = new TickShapeImpl(FigureCreator.Create(ShapeType.Diamond, false));

        /// <summary>Represents an o shape.</summary>
        public static TickShape Ellipse { get; } = new TickShapeImpl(FigureCreator.Create(ShapeType.Ellipse, true));

        /// <summary>Represents an O shape.</summary>
        public static TickShape EllipseOutline { get; } = new TickShapeImpl(FigureCreator.Create(ShapeType.Ellipse, false));

        /// <summary>Represents a < shape.</summary>
        public static TickShape InwardTriangle { get; } = new TickShapeImpl(FigureCreator.Create(ShapeType.InwardTriangle, true));

        /// <summary>Represents a &lt; shape.</summary>
        public static TickShape InwardTriangleOutline { get; } = new TickShapeImpl(FigureCreator.Create(ShapeType.InwardTriangle, false));

        /// <summary>Represents a > shape.</summary>
        public static TickShape OutwardTriangle { get; } = new TickShapeImpl(FigureCreator.Create(ShapeType.OutwardTriangle, true));

        /// <summary>Represents a &gt; shape.</summary>
        public static TickShape OutwardTriangleOutline { get; } = new TickShapeImpl(FigureCreator.Create(ShapeType.OutwardTriangle, false));

        /// <summary>Represents a [ ] shape.</summary>
        public static TickShape Rectangle { get; } = new TickShapeImpl(FigureCreator.Create(ShapeType.Rectangle, true));

        /// <summary>Represents a [ ] shape.</summary>
        public static TickShape RectangleOutline { get; } = new TickShapeImpl(FigureCreator.Create(ShapeType.Rectangle, false));
    }
}
