using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A single visual draw action that can reuse information from its preceding action to avoid remaking subparts
    /// of its visual tree. Because these parts are reused across multiple calls to Draw, each instance of an action
    /// may draw multiple independent visuals, but they will use the same description. This model also keeps track
    /// of its own invalidation. While this isn't actually enforcible in any meaningful way, in our use-case it can
    /// be depended on.
    /// </summary>
    /// <remarks>
    /// All implementers live in this file because they all inherit from this abstract, and are not designed for use elsewhere.
    /// </remarks>
    internal abstract class VectorDrawAction
    {
        /// <summary>
        /// previousAction is never null here: Draw substitutes NullImpl when there is no previous
        /// action of the same type.
        /// </summary>
        [MustUseReturnValue("Drawing is not an operation that can be performed without context.")]
        protected abstract UIElement DrawCore([NonNullParameter] VectorDrawAction previousAction);

        /// <summary>
        /// Creates an action that will draw a line.
        /// </summary>
        /// <param name="options">The options for rendering this line.</param>
        /// <param name="relativeStart">The starting point in relative coordinates.</param>
        /// <param name="relativeEnd">The ending point in relative coordinates.</param>
        /// <returns>An action that will draw create a line when performed.</returns>
        public static VectorDrawAction CreateLine([NonNullParameter] RenderTargetOptions options, Point relativeStart, Point relativeEnd)
        {
            return new LineImpl(options, relativeStart, relativeEnd);
        }

        /// <summary>
        /// Creates an action that will draw a polar line.
        /// </summary>
        /// <param name="options">The options for rendering this line.</param>
        /// <param name="relativeStart">The starting point in relative coordinates.</param>
        /// <param name="relativeEnd">The ending point in relative coordinates.</param>
        /// <returns>An action that will draw create a polar line when performed.</returns>
        public static VectorDrawAction CreatePolarLine([NonNullParameter] RenderTargetOptions options, Point relativeStart, Point relativeEnd)
        {
            return new PolarLineImpl(options, relativeStart, relativeEnd);
        }

        /// <summary>
        /// Creates an action that will draw a radial line along a polar axis.
        /// </summary>
        /// <param name="options">The options for rendering this line.</param>
        /// <param name="relativeAngle">The angle of the line in relative coordinates.</param>
        /// <returns>An action that will draw create a polar line when performed.</returns>
        public static VectorDrawAction CreatePolarRadialLine([NonNullParameter] RenderTargetOptions options, double relativeAngle)
        {
            return new PolarLineImpl(options, new Point(relativeAngle, 0), new Point(relativeAngle, 1));
        }

        /// <summary>
        /// Creates an action that will draw an angular line along a polar axis.
        /// </summary>
        /// <param name="options">The options for rendering this line.</param>
        /// <param name="relativeRadius">The radius of the line in relative coordinates.</param>
        /// <returns>An action that will draw create a polar line when performed.</returns>
        public static VectorDrawAction CreatePolarAngularLine([NonNullParameter] RenderTargetOptions options, double relativeRadius)
        {
            return new PolarAngularLineImpl(options, relativeRadius);
        }

        /// <summary>
        /// Creates an action that will draw a PointShape because it is a single point.
        /// Use CreateShapePath instead if you have multiple.
        /// </summary>
        /// <param name="options">The options to use for rendering this visual.</param>
        /// <param name="relativePosition">The center point of this shape.</param>
        /// <param name="shape">The actual shape to draw.</param>
        /// <param name="shapeSize">The size of the rendered shape.</param>
        /// <returns>An action that will draw a shape when performed.</returns>
        public static VectorDrawAction CreateShapePath([NonNullParameter] RenderTargetOptions options,
            Point relativePosition, PointShape shape, Size shapeSize)
        {
            return new ShapeImpl(options, relativePosition, shape, shapeSize);
        }

        /// <summary>
        /// Creates an action that will draw a polygon, where that polygon is a collection of points that should each have a defined shape drawn
        /// at their origin.
        /// </summary>
        /// <param name="options">The options to use for rendering this visual.</param>
        /// <param name="pointsIterator">The iterator that returns a series of points to make a polygon from.</param>
        /// <param name="shape">The actual shape to draw at each point.</param>
        /// <param name="shapeSize">The size of the rendered shape.</param>
        /// <param name="isPolar">If the shape uses a polar positioning, that does not rotate the shape.</param>
        /// <returns>An action that will draw the shape when performed.</returns>
        public static VectorDrawAction CreateShapesPath([NonNullParameter] RenderTargetOptions options,
            [NonNullParameter] PathPointsIterator pointsIterator, PointShape shape, Size shapeSize, bool isPolar)
        {
            return new ShapesPathImpl(options, pointsIterator, shape, shapeSize, isPolar);
        }

        /// <summary>
        /// Creates an action that will draw a single shape with a given number of points.
        /// </summary>
        /// <param name="options">The options to use for rendering this visual.</param>
        /// <param name="pointsIterator">The iterator that returns a series of points to make a polygon from.</param>
        /// <param name="isFigureFilled">Whether or not the resulting geometry should have a filled figure.</param>
        /// <param name="isPolar">If the shape uses a polar positioning, that does not rotate the shape.</param>
        /// <returns>An action that will draw the path when performed.</returns>
        public static VectorDrawAction CreatePath([NonNullParameter] RenderTargetOptions options,
            [NonNullParameter] PathPointsIterator pointsIterator, bool isFigureFilled = false, bool isPolar = false)
        {
            return new PathImpl(options, pointsIterator, isFigureFilled, isPolar);
        }

        /// <summary>
        /// Creates an action that will draw a single shape with a given number of points using a curved path.
        /// </summary>
        /// <param name="options">The options to use for rendering this visual.</param>
        /// <param name="pointsIterator">The iterator that returns a series of points to make a polygon from.</param>
        /// <param name="isFigureFilled">Whether or not the resulting geometry should have a filled figure.</param>
        /// <returns>An action that will draw the path when performed.</returns>
        public static VectorDrawAction CreateArcs([NonNullParameter] RenderTargetOptions options,
            [NonNullParameter] PathPointsIterator pointsIterator, bool isFigureFilled = false)
        {
            return new ArcImpl(options, pointsIterator, isFigureFilled);
        }

        /// <summary>
        /// Creates an action that will draw a line between two points given in relative Smith coordinates (real, imaginary).
        /// </summary>
        public static VectorDrawAction CreateSmithLine([NonNullParameter] RenderTargetOptions options, Point relativeStart, Point relativeEnd)
        {
            return new SmithCurveImpl(options, GetSmithCurve(relativeStart, relativeEnd, options.IsImpedance));
        }

        /// <summary>
        /// Creates an action that will draw the circle of constant real part at the given relative real value.
        /// </summary>
        public static VectorDrawAction CreateSmithAngularCircle([NonNullParameter] RenderTargetOptions options, double relativeValue)
        {
            return new SmithCurveImpl(options, GetSmithCurve(new Point(relativeValue, 0), new Point(relativeValue, 1), options.IsImpedance));
        }

        /// <summary>
        /// Creates an action that will draw the arc of constant imaginary part at the given relative imaginary value.
        /// </summary>
        public static VectorDrawAction CreateSmithRadialCircle([NonNullParameter] RenderTargetOptions options, double relativeValue)
        {
            return new SmithCurveImpl(options, GetSmithCurve(new Point(0, relativeValue), new Point(1, relativeValue), options.IsImpedance));
        }

        /// <summary>
        /// Samples the straight path between two relative Smith positions into relative cartesian points (a Smith line is
        /// a curve on the chart).
        /// </summary>
        private static List<Point> GetSmithCurve(Point relativeStart, Point relativeEnd, bool isImpedance)
        {
            const int Steps = 64;
            var points = new List<Point>(Steps + 1);
            for (int i = 0; i <= Steps; i++)
            {
                double t = (double)i / Steps;
                var smith = new Point(relativeStart.X + ((relativeEnd.X - relativeStart.X) * t), relativeStart.Y + ((relativeEnd.Y - relativeStart.Y) * t));
                var cartesian = SmithCoordinateHelper.RelativeSmithToRelativeCartesian(smith, isImpedance);
                if (!double.IsNaN(cartesian.X) && !double.IsNaN(cartesian.Y))
                {
                    points.Add(cartesian);
                }
            }
            return points;
        }

        /// <summary>
        /// Creates an action that will draw a value, using the provided presenter, with an offset relative to its parent while
        /// also accounting for the bounds that it is supposed to appear to be within.
        /// </summary>
        /// <param name="presenter">The presenter to use to create the visual.</param>
        /// <param name="presenterArgs">The args, for visualizing the value.</param>
        /// <param name="value">The value to display.</param>
        /// <param name="relativePosition">The relative position to display the value at.</param>
        /// <param name="alignment">The point on the presenter that should be aligned with the relative position.</param>
        /// <param name="horizontalOffset">A horizontal offset from the parent.</param>
        /// <param name="verticalOffset">A vertical offset from the parent.</param>
        /// <param name="bounds">The bounds to provide the previous action for measuring.</param>
        /// <returns>An action that will draw a value when performed.</returns>
        public static VectorDrawAction CreateValue<TData>([NonNullParameter] ValuePresenter presenter,
            [NonNullParameter] ValuePresenterArgs presenterArgs, TData value, Point relativePosition, PointAlignment alignment, 
            double horizontalOffset, double verticalOffset, Size bounds)
        {
            return new ValueImpl<TData>(presenter, presenterArgs, value, relativePosition, alignment, horizontalOffset, verticalOffset, bounds);
        }

        /// <summary>
        /// Determines whether a given desired size contained within a set of bounds can be visualized. If it can, then it
        /// returns success and provides the size the element should be given.
        /// </summary>
        /// <param name="bounds">The available space to draw the given element with the desired size into.</param>
        /// <param name="desiredSize">The size that the element wants to be sized at.</param>
        /// <param name="element">The actual element, if available.</param>
        /// <param name="allowEllipsis">Whether or not an ellipsis is allowed.</param>
        /// <param name="validSize">A size that should be assigned to the element.</param>
        /// <returns>True if the desired size can be accommodated, false if there is no way to fit it into the provided bounds.</returns>
        public static bool TryGetValidDrawValueSize(Size bounds, Size desiredSize, UIElement element, bool allowEllipsis, out Size validSize)
        {
            var asTextBlock = element as TextBlock;
            // Order matters: an empty desired size always fails, and empty bounds mean there is no
            // limit, so the desired size is accepted as is.
            if (desiredSize.IsEmpty)
            {
                validSize = Size.Empty;
            }
            else if (bounds.IsEmpty)
            {
                validSize = desiredSize;
            }
            else if (asTextBlock != null)
            {
                // Text may exceed the bound height by up to 2 units before it is rejected; for
                // example, desired 14 against bounds 12 still fits.
                if (desiredSize.Height - 2 > bounds.Height)
                {
                    validSize = Size.Empty;
                }
                else if (allowEllipsis)
                {
                    // MaxWidth and trimming are applied to the element itself, so a reused
                    // TextBlock keeps them until the no-ellipsis branch clears them.
                    asTextBlock.MaxWidth = bounds.Width;
                    asTextBlock.TextTrimming = TextTrimming.CharacterEllipsis;
                    // Below a bound width of 10 there is no room for useful text plus an ellipsis,
                    // so the label is dropped. Otherwise the width is clamped, e.g. desired 80x14
                    // in bounds 50x20 gives 50x14.
                    validSize = bounds.Width >= 10
                        ? MathUtility.Min(desiredSize, new Size(bounds.Width, desiredSize.Height))
                        : Size.Empty;
                }
                else
                {
                    asTextBlock.ClearValue(TextBlock.MaxWidthProperty);
                    asTextBlock.TextTrimming = TextTrimming.None;
                    validSize = desiredSize;
                }
            }
            else
            {
                // Elements that are not TextBlocks cannot be trimmed, so they must fit entirely in
                // both dimensions.
                if (desiredSize.Width <= bounds.Width && desiredSize.Height <= bounds.Height)
                {
                    validSize = desiredSize;
                }
                else
                {
                    validSize = Size.Empty;
                }
            }

            return !validSize.IsEmpty;
        }

        #region Utility

        /// <summary>
        /// Horizontal position is always absolute; only the vertical alignment varies per caller.
        /// </summary>
        private static TShape CreateShape<TShape>(RelativeAlignment verticalAlignment = RelativeAlignment.Absolute) where TShape : Shape, new()
        {
            var shape = new TShape
            {
                Stretch = Stretch.Fill,
                CacheMode = null // Use no cachemode because we want to be as fast as possible while creating.
            };

            RelativePanel.SetRelativeHorizontalAlignment(shape, RelativeAlignment.Absolute);
            RelativePanel.SetRelativeVerticalAlignment(shape, verticalAlignment);

            return shape;
        }

        private Path CreateEllipse(RelativeAlignment verticalAlignment = RelativeAlignment.Absolute, double relativeVerticalPosition = 0.0)
        {
            var ellipse = CreateShape<Path>(verticalAlignment);
            // A unit-radius ellipse; with Stretch.Fill the relative width and height set later
            // decide its drawn size.
            ellipse.Data = new EllipseGeometry()
            {
                RadiusX = 1,
                RadiusY = 1
            };

            // Have to animate the position, otherwise it will refresh way too often.
            ellipse.SafeSetCurrentValue(RelativePanel.RelativeVerticalPositionProperty, relativeVerticalPosition);

            return ellipse;
        }

        #endregion Utility

        #region Setting

        /// <summary>
        /// A null constant, so shapes get no bitmap cache by default.
        /// </summary>
        protected const System.Windows.Media.BitmapCache BitmapCache = null;

        #endregion

        public RenderTargetOptions Options { get; }

        public Shape Shape { get { return Element as Shape; } }

        public UIElement Element { get; private set; }

        public void RemoveBindingsAndCallbacks()
        {
            var shape = Shape;
            if (Options != null && shape != null)
            {
                Options.RemoveBindingsAndCallbacks(shape);
            }
        }

        public UIElement Draw(VectorDrawAction previousAction)
        {
            // Elements are only reused between actions of the same concrete type; anything else
            // starts from NullImpl, whose Element is null, so a new element is created.
            if (previousAction == null || previousAction.GetType() != GetType())
            {
                previousAction = NullImpl.Instance;
            }

            Element = DrawCore(previousAction);
            // Implementations return the previous element when they reuse it, so reference
            // equality tells whether a new visual was made.
            var elementChanged = !ReferenceEquals(Element, previousAction.Element);
            // Option bindings are applied to a new element, or to a reused one whose previous
            // action had no options, as with ValueImpl or NullImpl.
            if (elementChanged || previousAction.Options == null)
            {
                if (Options != null)
                {
                    Options.SetPropertiesAndCallbacks(Shape);
                    // ClearFill runs after SetPropertiesAndCallbacks so it removes the fill the
                    // options just set.
                    if (ClearFill)
                    {
                        Shape.ClearValue(Shape.FillProperty);
                    }
                }
            }
            // Bindings leave the old element only when it is being replaced; a reused element
            // keeps the bindings just set.
            if (elementChanged)
            {
                previousAction.RemoveBindingsAndCallbacks();
            }

            return Element;
        }

        protected VectorDrawAction(RenderTargetOptions options)
        {
            Options = options;
        }

        #region Line

        private sealed class LineImpl : VectorDrawAction
        {
            /// <summary>
            /// Spans this small or smaller are treated as zero, so the relative size is cleared
            /// instead of set to a near-zero value.
            /// </summary>
            private const double MinimumLineRange = 0.0000001;
            private readonly Point _relativeStart;
            private readonly Point _relativeEnd;

            public LineImpl(RenderTargetOptions options, Point relativeStart, Point relativeEnd) : base(options)
            {
                _relativeStart = relativeStart;
                _relativeEnd = relativeEnd;
            }

            protected override UIElement DrawCore(VectorDrawAction previousAction)
            {
                var line = (previousAction.Shape as Line) ??
                    CreateShape<Line>();

                line.X1 = _relativeStart.X;
                line.X2 = _relativeEnd.X;
                // Y is flipped because relative data grows upward while screen Y grows downward;
                // e.g. start Y 0.2 becomes 0.8.
                line.Y1 = 1.0 - _relativeStart.Y;
                line.Y2 = 1.0 - _relativeEnd.Y;

                var relativeWidth = Math.Abs(_relativeStart.X - _relativeEnd.X);
                if (relativeWidth > MinimumLineRange)
                {
                    RelativePanel.SetRelativeWidth(line, relativeWidth);
                }
                else
                {
                    line.ClearValue(RelativePanel.RelativeWidthProperty);
                }

                var relativeHeight = Math.Abs(_relativeStart.Y - _relativeEnd.Y);
                if (relativeHeight > MinimumLineRange)
                {
                    RelativePanel.SetRelativeHeight(line, relativeHeight);
                }
                else
                {
                    line.ClearValue(RelativePanel.RelativeHeightProperty);
                }

                // The line is positioned by its midpoint, e.g. X from 0.2 to 0.6 is centered at
                // 0.4 with relative width 0.4.
                RelativePanel.SetRelativeHorizontalPosition(line, (_relativeStart.X + _relativeEnd.X) / 2.0);
                RelativePanel.SetRelativeVerticalPosition(line, (_relativeStart.Y + _relativeEnd.Y) / 2.0);

                return line;
            }
        }

        private sealed class PolarLineImpl : VectorDrawAction
        {
            private readonly Point _relativeStart;  // Represents a polar coordinate (theta, r)
            private readonly Point _relativeEnd;    // Represents a polar coordinate (theta, r)

            public PolarLineImpl(RenderTargetOptions options, Point relativeStart, Point relativeEnd) : base(options)
            {
                _relativeStart = relativeStart;
                _relativeEnd = relativeEnd;
            }

            protected override UIElement DrawCore(VectorDrawAction previousAction)
            {
                var line = (previousAction.Shape as Line) ??
                    CreateShape<Line>();
                line.X1 = _relativeStart.X;     // Theta_start
                line.Y1 = _relativeStart.Y;     // R_start

                line.X2 = _relativeEnd.X;       // Theta_end
                line.Y2 = _relativeEnd.Y;       // R_end

                var x = (_relativeStart.X + _relativeEnd.X) / 2.0;      // Theta
                RelativePanel.SetRelativeHorizontalPosition(line, x);

                // Only the vertical position is flipped here; the endpoints stay unflipped, unlike
                // LineImpl.
                var y = 1.0 - ((_relativeStart.Y + _relativeEnd.Y) / 2.0);      // R
                RelativePanel.SetRelativeVerticalPosition(line, y);

                var h = Math.Abs(_relativeStart.Y - _relativeEnd.Y);
                // The height is set even when zero, with no minimum-range check as in LineImpl.
                RelativePanel.SetRelativeHeight(line, h);

                return line;
            }
        }

        /// <summary>
        /// A polyline through relative cartesian points, stretched over the box that they span (like LineImpl).
        /// </summary>
        private sealed class SmithCurveImpl : VectorDrawAction
        {
            private const double MinimumRange = 0.0000001;
            private readonly List<Point> _relativePoints;

            public SmithCurveImpl(RenderTargetOptions options, List<Point> relativePoints) : base(options)
            {
                _relativePoints = relativePoints;
            }

            protected override bool ClearFill
            {
                get { return true; }
            }

            protected override UIElement DrawCore(VectorDrawAction previousAction)
            {
                var path = (previousAction.Shape as Path) ?? CreateShape<Path>();
                var figure = new PathFigure { IsClosed = false, IsFilled = false };
                double left = double.PositiveInfinity, right = double.NegativeInfinity;
                double bottom = double.PositiveInfinity, top = double.NegativeInfinity;
                var segment = new PolyLineSegment();
                for (int i = 0; i < _relativePoints.Count; i++)
                {
                    var point = _relativePoints[i];
                    left = Math.Min(left, point.X);
                    right = Math.Max(right, point.X);
                    bottom = Math.Min(bottom, point.Y);
                    top = Math.Max(top, point.Y);
                    // Y is flipped as in LineImpl: relative data grows upward.
                    var flipped = new Point(point.X, 1.0 - point.Y);
                    if (i == 0)
                    {
                        figure.StartPoint = flipped;
                    }
                    else
                    {
                        segment.Points.Add(flipped);
                    }
                }
                figure.Segments.Add(segment);
                path.Data = new PathGeometry(new[] { figure });

                if (_relativePoints.Count == 0)
                {
                    return path;
                }
                SetRelativeSpan(path, RelativePanel.RelativeWidthProperty, right - left);
                SetRelativeSpan(path, RelativePanel.RelativeHeightProperty, top - bottom);
                RelativePanel.SetRelativeHorizontalPosition(path, (left + right) / 2.0);
                RelativePanel.SetRelativeVerticalPosition(path, (bottom + top) / 2.0);
                return path;
            }

            private static void SetRelativeSpan(Path path, DependencyProperty property, double span)
            {
                if (span > MinimumRange)
                {
                    path.SetValue(property, span);
                }
                else
                {
                    path.ClearValue(property);
                }
            }
        }

        // Special case when the polar vertical axis is 90/180/270/360 degree and label values are plotted along that axis.
        // Need Path.Data instead of X1,X2,Y1,Y2 because Line and LineGeometry .Path RenderTransform does not work in
        // this context, likely due to a RenderTransformOrigin of (0.5, 0.5) (Cartesian Center). Rather than attempt to
        // break the assumption that Line is centered at its transform origin, simply override Stretch and use Data.
        private sealed class PolarAngularLineImpl : VectorDrawAction
        {
            private readonly double _diameter;

            // radius in relative coordinates (0-0.5) representing PolarAxis radius. Math is based on radius
            // as a departure from other line implementations.
            public PolarAngularLineImpl(RenderTargetOptions options, double radius) : base(options)
            {
                // The radius is given in relative units of 0 to 0.5, so the diameter is a fraction
                // of the panel; e.g. radius 0.25 gives a circle half the panel wide.
                _diameter = radius * 2;
            }

            /// <summary>
            /// The circle is drawn as an outline only, so any fill from the options is removed.
            /// </summary>
            protected override bool ClearFill
            {
                get { return true; }
            }

            protected override UIElement DrawCore(VectorDrawAction previousAction)
            {
                var ellipse = (previousAction.Shape as Path) ?? CreateEllipse(RelativeAlignment.Absolute);

                // Make sure we are relative to the panel that is on top of the chart again, and not its polar pivot.
                RelativePanel.SetRelativeOrientation(ellipse, RelativeOrientation.None);

                var width = _diameter;
                var height = _diameter;
                RelativePanel.SetRelativeWidth(ellipse, width);
                RelativePanel.SetRelativeHeight(ellipse, height);

                return ellipse;
            }
        }

        #endregion Line

        #region Shapes

        private sealed class ShapeImpl : VectorDrawAction
        {
            private readonly Point _relativePosition;
            private readonly PointShape _shape;
            private readonly Size _shapeSize;

            public ShapeImpl(RenderTargetOptions options, Point relativePosition, PointShape shape, Size shapeSize) : base(options)
            {
                _relativePosition = relativePosition;
                _shape = shape;
                _shapeSize = shapeSize;
            }

            protected override UIElement DrawCore(VectorDrawAction previousAction)
            {
                var ellipse = (previousAction.Shape as Path) ??
                    CreateShape<Path>();

                var prevSelf = previousAction as ShapeImpl;
                // Geometry is rebuilt only when the shape type changes; a reused Path keeps its
                // frozen geometry otherwise.
                if (prevSelf == null || _shape.ShapeType != prevSelf._shape.ShapeType)
                {
                    var geometry = new StreamGeometry
                    {
                        FillRule = Options.GetSetting<FillRule>(RenderTargetOptionsSetting.FillRule),
                    };

                    using (var context = geometry.Open())
                    {
                        // The geometry is drawn in the default bounding box; the Width and Height
                        // below scale it to the requested size.
                        _shape.DrawShape(context, FigureCreator.DefaultBoundingBox);
                    }
                    // Freezing makes the geometry immutable, which lets WPF skip change tracking
                    // on it.
                    geometry.Freeze();

                    ellipse.Data = geometry;
                }

                if (prevSelf == null || _shapeSize != prevSelf._shapeSize)
                {
                    ellipse.Width = _shapeSize.Width;
                    ellipse.Height = _shapeSize.Height;
                }

                RelativePanel.SetRelativeHorizontalPosition(ellipse, _relativePosition.X);
                RelativePanel.SetRelativeVerticalPosition(ellipse, _relativePosition.Y);

                return ellipse;
            }
        }

        private abstract class PathImplBase : VectorDrawAction
        {
            private readonly PathPointsIterator _pointsIterator;
            private readonly bool _isPolar;

            protected PathImplBase(RenderTargetOptions options, PathPointsIterator pointsIterator,
                bool isPolar) : base(options)
            {
                _pointsIterator = pointsIterator;
                _isPolar = isPolar;
            }

            protected sealed override UIElement DrawCore(VectorDrawAction previousAction)
            {
                // Geometry is always rebuilt here, since the iterator's points differ on each
                // draw; only the Path element is reused.
                var path = (previousAction.Shape as Path) ??
                    CreatePath();

                var geometry = new StreamGeometry
                {
                    FillRule = Options.GetSetting<FillRule>(RenderTargetOptionsSetting.FillRule),
                };

                using (var context = geometry.Open())
                {
                    var points = _pointsIterator.GetNext();
                    // The iterator yields point groups until it returns null, and each group
                    // becomes its own figure.
                    while (points != null)
                    {
                        DrawPoints(context, points);
                        points = _pointsIterator.GetNext();
                    }
                }
                geometry.Freeze();

                path.Data = geometry;
                // Sizing the Path to the iterator target matches the coordinates baked into the
                // geometry, since Stretch is None.
                path.Width = _pointsIterator.TargetSize.Width;
                path.Height = _pointsIterator.TargetSize.Height;

                return path;
            }

            private Path CreatePath()
            {
                var path = new Path
                {
                    CacheMode = null, // Hard-computed curves will take too long to cache and will become bitmaps, which
                                      // will just be horribly blurry.
                    Stretch = Stretch.None, // Do our own stretching because we have already baked in the size we want
                                            // into the path, no sense in it being duplicated.
                    StrokeLineJoin = PenLineJoin.Bevel, // Helps smooth situation of bad angle calculations with
                                                        // a miter join. Bevel is faster than round, although
                                                        // it does sometimes create artifacts.
                };

                if (_isPolar)
                {
                    RelativeRadialScalePanel.SetLayoutMode(path, RadialLayoutMode.Flat);
                }
                else
                {
                    // The path is anchored at its bottom edge to the bottom of the panel, so its
                    // height grows upward.
                    RelativePanel.SetRelativeVerticalAlignment(path, RelativeAlignment.Far);
                    // Position in y because we will set height, and want it to be positioned inside the
                    // panel.
                    RelativePanel.SetRelativeVerticalPosition(path, 1.0);
                }

                return path;
            }

            protected abstract void DrawPoints(StreamGeometryContext context, List<Point> points);
        }

        private sealed class PathImpl : PathImplBase
        {
            private readonly bool _isFigureFilled;
            private readonly bool _isClosed;

            public PathImpl(RenderTargetOptions options, PathPointsIterator pointsIterator,
                bool isFigureFilled, bool isPolar) : base(options, pointsIterator, isPolar)
            {
                _isFigureFilled = isFigureFilled;

                _isClosed = Options.GetSetting<bool>(RenderTargetOptionsSetting.IsClosed);
            }

            protected override void DrawPoints(StreamGeometryContext context, List<Point> points)
            {
                // Each group must hold at least one point, because points[0] opens the figure.
                context.BeginFigure(points[0], _isFigureFilled, _isClosed);
                // The start point is passed again to PolyLineTo, so the first segment has zero
                // length.
                context.PolyLineTo(points, true, false);
            }
        }

        private sealed class ArcImpl : PathImplBase
        {
            private readonly bool _isFigureFilled;
            private readonly bool _isClosed;
            private readonly Point _thirdCirclePoint;
            private readonly bool _isImpedance;

            internal ArcImpl(RenderTargetOptions options, PathPointsIterator pointsIterator,
                bool isFigureFilled) : base(options, pointsIterator, true)
            {
                _isFigureFilled = isFigureFilled;

                _isClosed = Options.GetSetting<bool>(RenderTargetOptionsSetting.IsClosed);

                // Arcs are always computed as non-impedance; the impedance branches in
                // CalculateAngle are never taken in this class.
                _isImpedance = false;

                // Always draw all arcs using _isImpedance=false.
                _thirdCirclePoint = pointsIterator.GetSmithIntersectingPoint(_isImpedance);
            }

            protected override void DrawPoints(StreamGeometryContext context, List<Point> points)
            {
                /*
                 * Draw an arc between the first two points; then between the second and third; etc. This method allows
                 * arcs to be chained rather than objects that only connect 2 points. An object with 2 arcs will be drawn
                 * as expected with 3 points.
                 */
                var previousPoint = points[0];

                // A group of n points gives n - 1 arcs, and a single point gives none.
                for (var i = 1; i < points.Count; i++)
                {
                    var point = points[i];
                    DrawArc(context, previousPoint, point);
                    previousPoint = point;
                }
            }

            private void DrawArc(StreamGeometryContext context, Point point1, Point point2)
            {
                Size size;
                bool isLarge;
                SweepDirection direction;

                GetArcParameters(point1, point2, out size, out isLarge, out direction);

                // Each arc begins a new figure, so isClosed and fill apply to each two-point arc
                // separately.
                context.BeginFigure(point1, _isFigureFilled, _isClosed);
                context.ArcTo(point2, size, 0, isLarge, direction, true, false);
            }

            private void GetArcParameters(Point point1, Point point2, out Size size, out bool isLarge, out SweepDirection direction)
            {
                Point center;
                var radius = GetRadiusAndCenterOfThreePointCircle(point1, point2, out center);

                size = new Size(radius, radius);
                GetArcDirectionAndAngle(point1, point2, center, out isLarge, out direction);
            }

            private double GetRadiusAndCenterOfThreePointCircle(Point point1, Point point2, out Point center)
            {
                var x0 = point1.X;
                var y0 = point1.Y;
                var x1 = point2.X;
                var y1 = point2.Y;
                var x2 = _thirdCirclePoint.X;
                var y2 = _thirdCirclePoint.Y;

                // The c terms are dot products of the triangle's edge vectors at each vertex. The
                // center is their barycentric combination, and the radius is the circumradius.
                var c1 = (x2 - x0) * (x1 - x0) + (y2 - y0) * (y1 - y0);
                var c2 = (x2 - x1) * (x0 - x1) + (y2 - y1) * (y0 - y1);
                var c3 = (x0 - x2) * (x1 - x2) + (y0 - y2) * (y1 - y2);

                var c1Xc2 = c2 * c3;
                var c2Xc3 = c3 * c1;
                var c3Xc1 = c1 * c2;

                // The denominator is zero when the three points are collinear or coincide, and the
                // results become infinite or NaN.
                var denominator = 2 * (c1Xc2 + c2Xc3 + c3Xc1);

                var radius = Math.Sqrt((c1 + c2) * (c2 + c3) * (c3 + c1) / (2 * denominator));

                var xC = ((c2Xc3 + c3Xc1) * x0 + (c3Xc1 + c1Xc2) * x1 + (c1Xc2 + c2Xc3) * x2) / denominator;
                var yC = ((c2Xc3 + c3Xc1) * y0 + (c3Xc1 + c1Xc2) * y1 + (c1Xc2 + c2Xc3) * y2) / denominator;

                center = new Point(xC, yC);

                return radius;
            }

            private void GetArcDirectionAndAngle(Point point1, Point point2, Point center, out bool isLarge, out SweepDirection direction)
            {
                var angle1 = CalculateAngle(point1, center);
                var angle2 = CalculateAngle(point2, center);
                // An angle on a larger number means a clockwise sweep under this angle convention.
                direction = angle1 < angle2 ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
                // An angular gap of pi or more needs the large-arc flag to go the long way round.
                isLarge = Math.Abs(angle1 - angle2) >= Math.PI;
            }

            private double CalculateAngle(Point point, Point center)
            {
                var isSecondQuadrant = point.X >= center.X && point.Y >= center.Y;
                var isThirdQuadrant = point.X < center.X && point.Y >= center.Y;
                var isFourthQuadrant = point.X < center.X && point.Y < center.Y;

                var deltaX = Math.Abs(point.X - center.X);
                // When deltaX is zero, the division yields infinity or NaN, and Atan turns it into
                // pi/2 or NaN.
                var phi = Math.Atan(Math.Abs(point.Y - center.Y) / deltaX);
                double angle;
                if (_isImpedance)
                {
                    if (isSecondQuadrant)
                    {
                        angle = phi;
                    }
                    else if (isThirdQuadrant)
                    {
                        angle = Math.PI - phi;
                    }
                    else if (isFourthQuadrant)
                    {
                        angle = Math.PI + phi;
                    }
                    else
                    {
                        angle = 2 * Math.PI - phi;
                    }
                }
                else
                {
                    // Each quadrant maps phi to a full 0 to 2pi angle; this mapping differs from
                    // the impedance one above.
                    if (isSecondQuadrant)
                    {
                        angle = Math.PI + phi;
                    }
                    else if (isThirdQuadrant)
                    {
                        angle = 2 * Math.PI - phi;
                    }
                    else if (isFourthQuadrant)
                    {
                        angle = phi;
                    }
                    else
                    {
                        angle = Math.PI - phi;
                    }
                }

                return angle;
            }
        }

        // This is for DataPoints, where the data says what shape to draw, and there is an array of points.
        private sealed class ShapesPathImpl : PathImplBase
        {
            private readonly PointShape _shape;
            private readonly Size _shapeSize;

            public ShapesPathImpl(RenderTargetOptions options, PathPointsIterator pointsIterator,
                PointShape shape, Size shapeSize, bool isPolar) : base(options, pointsIterator, isPolar)
            {
                _shape = shape;
                _shapeSize = shapeSize;
            }

            protected override void DrawPoints(StreamGeometryContext context, List<Point> points)
            {
                // Each shape is centered on its point, e.g. a 6x6 size spans from the point minus
                // (3,3).
                var sizeVector = new Vector(_shapeSize.Width / 2.0, _shapeSize.Height / 2.0);
                for (int i = 0, max = points.Count; i < max; i++)
                {
                    var rect = new Rect(points[i] - sizeVector, _shapeSize);
                    _shape.DrawShape(context, rect);
                }
            }
        }

        #endregion Shapes

        #region Value

        private sealed class ValueImpl<TData> : VectorDrawAction
        {
            private readonly ValuePresenter _presenter;
            private readonly ValuePresenterArgs _presenterArgs;
            private readonly TData _value;
            private readonly Point _relativePosition;
            private readonly PointAlignment _alignment;
            private readonly double _horizontalOffset;
            private readonly double _verticalOffset;
            private readonly Size _bounds;

            public ValueImpl(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value, Point relativePosition, PointAlignment alignment,
                double horizontalOffset, double verticalOffset, Size bounds) : base(null)
            {
                _presenter = presenter;
                _presenterArgs = presenterArgs;
                _value = value;
                _relativePosition = relativePosition;
                _alignment = alignment;
                _horizontalOffset = horizontalOffset;
                _verticalOffset = verticalOffset;

                _bounds = bounds;
            }

            protected override UIElement DrawCore(VectorDrawAction previousAction)
            {
                var oldElement = previousAction.Element;
                if (oldElement != null)
                {
                    // We perform logic to ignore constraints, so we want to be able to defer them to tryValidateSize.
                    oldElement.ClearValue(FrameworkElement.MaxWidthProperty);
                }
                // The presenter may return the old element updated or a new one; Draw compares the
                // references to detect which.
                var newElement = _presenter.Visualize(_value, _presenterArgs, oldElement);
                var maxSize = _bounds;
                // Empty bounds skip measuring altogether, and the value is always shown.
                if (!maxSize.IsEmpty)
                {
                    newElement.Measure(MathUtility.InfiniteSize);
                    var desiredSize = newElement.DesiredSize;

                    // The validated size is unused; the call matters for its trimming side effects
                    // on TextBlocks and for rejecting the label.
                    if (!TryGetValidDrawValueSize(_bounds, desiredSize, newElement, true, out desiredSize))
                    {
                        // A null return means the label is not drawn this time.
                        return null;
                    }
                }

                _alignment.PositionOnPanel(newElement, _relativePosition, _horizontalOffset, _verticalOffset);

                return newElement;
            }
        }

        #endregion Value

        #region Non-invalidatable

        private sealed class NullImpl : VectorDrawAction
        {
            /// <summary>
            /// A shared empty action whose Element and Options are null, so Draw treats everything
            /// as new.
            /// </summary>
            public static readonly NullImpl Instance = new NullImpl();

            private NullImpl() : base(null)
            {
            }

            protected override UIElement DrawCore(VectorDrawAction previousAction)
            {
                // It only serves as a previous action and is never drawn itself.
                throw ExceptionBuilderBase.NotSupported();
            }
        }

        #endregion Non-invalidatable

        /// <summary>
        /// Used by shapes to clear out a fill provided by the options, for when we are drawing with multiple shapes
        /// in a single draw.
        /// </summary>
        protected virtual bool ClearFill { get { return false; } }
    }
}
