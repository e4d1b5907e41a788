/*
 * Draws a rounded, translucent selection rectangle between a fixed anchor point and a moving
 * endpoint over the adorned element. The constructor builds a single Path child with a
 * RectangleGeometry, and UpdateEndpoint moves the endpoint and rewrites that geometry's Rect each
 * time it is called. When coloring is on, the fill also changes with the quadrant the endpoint
 * lies in relative to the anchor. GetRectFromEndPoint is the one place the rectangle is computed,
 * from the anchor, the endpoint and the designer's adorner transform.
 */
using System.Windows.Documents;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Path = System.Windows.Shapes.Path;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.SourceModel.Designer
{
    public class RubberBandAdorner : Adorner
    {
        /// <summary>
        /// Which quadrant the endpoint lies in relative to the anchor; none is the default value of
        /// _direction and has no fill of its own.
        /// </summary>
        internal enum RubberBandMoveDirection
        {
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
            none = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 3,
            BottomRight = 4,
        }
        /// <summary>
        /// _anchorPoint stays fixed for the adorner's lifetime, while _endpoint is replaced on
        /// every UpdateEndpoint call.
        /// </summary>
        private Path _path;
        private readonly Point _anchorPoint;
        private readonly bool _coloring;
        private readonly VisualCollection _visualChildren;
        private Point _endpoint;
        private RubberBandMoveDirection _direction;

        protected override int VisualChildrenCount
        {
            get
            {
                return _visualChildren.Count;
            }
        }

        public RubberBandAdorner(UIElement element, Point anchorPoint, bool coloring)
            : base(element)
        {
            _visualChildren = new VisualCollection(this);
            _anchorPoint = anchorPoint;
            // Starting the endpoint at the anchor makes the first rectangle span zero width and
            // height at the anchor.
            _endpoint = anchorPoint;
            _coloring = coloring;
            _path = new Path();

            Brush background = null;

            // Without coloring the fill is a fixed translucent brush set here; with coloring the
            // fill stays null until UpdateEndpoint picks a quadrant brush.
            if (_coloring == false)
            {
                background = new SolidColorBrush(Color.FromArgb(255, 0x99, 0x99, 0x99));
                background.Opacity = 0.2;
            }

            Brush strokeColor = new SolidColorBrush(Color.FromArgb(255, 0x00, 0x00, 0x00));
            strokeColor.Opacity = 0.2;
            _path.Fill = background;
            _path.Stroke = strokeColor;
           _path.StrokeThickness = 2;

            RectangleGeometry geometry = new RectangleGeometry();
            geometry.RadiusX = 3;
            geometry.RadiusY = 3;
           // The geometry gets its first Rect here; later updates change this same
           // RectangleGeometry's Rect instead of creating a new Path.
           geometry.Rect = GetRectFromEndPoint();
            _path.Data = geometry;

            _visualChildren.Add(_path);

        }

        /// <summary>
        /// Builds the rectangle from the anchor and current endpoint, then maps it through the
        /// transform that DesignerNodeHelpers.GetAdornerTransform returns for this adorner and its
        /// element, so it is drawn in the adorner's coordinates.
        /// </summary>
        private Rect GetRectFromEndPoint()
        {
            var normalizedRect = new Rect();
            normalizedRect = DesignerNodeHelpers.CreateNormalizedRect(_anchorPoint, _endpoint);
            var designerScaleTransform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);
            return designerScaleTransform.TransformBounds(normalizedRect);
        }

        public void UpdateEndpoint(Point endpoint)
        {
            RubberBandMoveDirection newDirection;

            // _endpoint must be stored before GetRectFromEndPoint runs at the end, since that
            // method reads the field.
            _endpoint = endpoint;

            if (_coloring == true)
            {
                // Strict comparisons send ties to the left and top: with anchor (10,10), endpoint
                // (10,20) fails X > 10 and passes Y > 10, giving BottomLeft, while endpoint
                // (10,10) gives TopLeft.
                if (endpoint.X > _anchorPoint.X)
                {
                    if (endpoint.Y > _anchorPoint.Y)
                        newDirection = RubberBandMoveDirection.BottomRight;
                    else
                        newDirection = RubberBandMoveDirection.TopRight;
                }
                else
                {
                    if (endpoint.Y > _anchorPoint.Y)
                        newDirection = RubberBandMoveDirection.BottomLeft;
                    else
                        newDirection = RubberBandMoveDirection.TopLeft;
                }
                Brush background = null;

                if (newDirection != _direction)
                {
                    switch (newDirection)
                    {
                        case RubberBandMoveDirection.TopLeft:
                            background = new SolidColorBrush(Color.FromArgb(255, 0xff, 0x60, 0x80));
                            background.Opacity = 0.3;
                            break;
                        case RubberBandMoveDirection.TopRight:
                            background = new SolidColorBrush(Color.FromArgb(255, 0x60, 0xff, 0xff));
                            background.Opacity = 0.3;
                            break;
                        case RubberBandMoveDirection.BottomLeft:
                            background = new SolidColorBrush(Color.FromArgb(255, 0x60, 0xff, 0xff));
                            background.Opacity = 0.3;
                            break;
                        case RubberBandMoveDirection.BottomRight:
                            background = new SolidColorBrush(Color.FromArgb(255, 0x80, 0xff, 0x60));
                            background.Opacity = 0.3;
                            break;
                        default:
                            background = null;
                            break;
                    }

                    // The chosen quadrant brush replaces the current fill; the default case leaves
                    // the path unfilled.
                    _path.Fill = background;
                }
            }

            ((RectangleGeometry)_path.Data).Rect = GetRectFromEndPoint();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            return base.MeasureOverride(availableSize);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The path is arranged over the whole final size at the origin; its position comes
            // from the geometry's Rect, not from this arrange rectangle.
            _path.Arrange(new Rect(new Point(0, 0), finalSize));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        /// <summary>
        /// The GetDesiredTransform override ensures that our transforms are not applied. This is necessary because the visuals
        /// we use for our adorners already have designer scale transform applied to them via the display 
        /// transform service.
        /// </summary>
        /// <param name="transform"></param>
        /// <returns></returns>
        public override System.Windows.Media.GeneralTransform GetDesiredTransform(System.Windows.Media.GeneralTransform transform)
        {
            return new TranslateTransform();
        }

    }
}
