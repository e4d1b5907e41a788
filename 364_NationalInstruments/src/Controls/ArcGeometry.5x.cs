using System;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    // PRQA S 3060 -
    /// <summary>
    /// Helper class to create arc geometris with specific parameters
    /// </summary>
    public class ArcGeometryHelper
    {
        private readonly PathGeometry _geometry;
        private readonly ArcSegment _arcSegment;
        private readonly LineSegment _completePieLineSegment;
        private readonly PathFigure _figure;

        /// <summary>
        /// Constructor
        /// </summary>
        public ArcGeometryHelper()
        {
            // Geometry is built once, and UpdateGeometry changes these same objects in place.
            _arcSegment = new ArcSegment();
            _completePieLineSegment = new LineSegment();
            PathSegment[] segments = { _arcSegment, _completePieLineSegment };
            _figure = new PathFigure(new Point(), segments, false);
            _geometry = new PathGeometry(new[] { _figure });
        }

        /// <summary>
        /// Retrieves the arc geometry
        /// </summary>
        public PathGeometry Geometry => _geometry;

        /// <summary>
        /// Initialize, clones and returns an arc geometry with the specified parameters
        /// </summary>
        public PathGeometry CloneGeometry(ArcValues arcValues)
        {
            // Builds new segment objects, so the returned geometry shares nothing with Geometry.
            var arcSegment = new ArcSegment();
            var lineSegment = new LineSegment();
            PathSegment[] segments = arcValues.CompletePie
                ? new PathSegment[] { arcSegment, lineSegment }
                : new PathSegment[] { arcSegment };
            var figure = new PathFigure(new Point(), segments, false);
            PopulateSegmentValues(figure, arcSegment, lineSegment, ref arcValues);
            return new PathGeometry(new[] { figure });
        }

        /// <summary>
        /// Recalculate an existing arc geometry with the specified parameters
        /// </summary>
        public void UpdateGeometry(ArcValues arcValues)
        {
            PopulateSegmentValues(_figure, _arcSegment, _completePieLineSegment, ref arcValues);
        }

        private static void PopulateSegmentValues(PathFigure figure, ArcSegment arcSegment,
            LineSegment lineSegment, ref ArcValues arcValues)
        {
            // Radii are pulled in by half the stroke so the stroke stays inside ArcSize, and they
            // never go below 0. Example: width 100 with stroke 10 gives radius 45.
            var arcSizeX = Math.Max(0, arcValues.ArcSize.Width / 2 - arcValues.StrokeThickness / 2);
            var arcSizeY = Math.Max(0, arcValues.ArcSize.Height / 2 - arcValues.StrokeThickness / 2);
            // A sweep whose magnitude leaves more than 180 degrees after mod 360 uses the large
            // arc. A full 360 gives 0, so it is not a large arc.
            var isLargeArc = Math.Abs(arcValues.SweepAngle) % 360 > 180;
            // Positive sweeps run counterclockwise, to match the Y-flipped angle math in
            // StartPoint and EndPoint.
            SweepDirection sweepDirection = arcValues.SweepAngle > 0 ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;
            var centerPoint = new Point(arcValues.ArcSize.Width / 2,
                arcValues.ArcSize.Height / 2);
            arcSegment.Point = EndPoint(arcValues);
            arcSegment.Size = new Size(arcSizeX, arcSizeY);
            arcSegment.RotationAngle = 0.0;
            arcSegment.IsLargeArc = isLargeArc;
            arcSegment.SweepDirection = sweepDirection;
            arcSegment.IsStroked = true;
            lineSegment.Point = centerPoint;
            // The segment collection is replaced on each update so that pie mode can add or drop
            // the closing line.
            PathSegment[] segments = arcValues.CompletePie
                ? new PathSegment[] { arcSegment, lineSegment }
                : new PathSegment[] { arcSegment };
            figure.Segments = new PathSegmentCollection(segments);
            figure.StartPoint = StartPoint(arcValues);
            figure.IsClosed = arcValues.CompletePie;
        }

        /// <summary>
        ///  Returns the start point of the arc.
        /// </summary>
        public static Point StartPoint(ArcValues arcValues)
        {
            var centerX = arcValues.ArcSize.Width / 2;
            var centerY = arcValues.ArcSize.Height / 2;
            var correctionOffset = arcValues.StrokeThickness / 2;

            // Y is negated because screen Y grows downward, so 90 degrees points up. Example: size
            // 100 with stroke 0 at 90 degrees gives (50, 0).
            var startX = (centerX - correctionOffset) * Math.Cos(arcValues.StartAngle * (Math.PI / 180)) + centerX;
            var startY = -((centerY - correctionOffset) * Math.Sin(arcValues.StartAngle * (Math.PI / 180))) + centerY;
            return new Point(startX, startY);
        }

        /// <summary>
        ///  Returns the endpoint of the arc.
        /// </summary>
        public static Point EndPoint(ArcValues arcValues)
        {
            var centerX = arcValues.ArcSize.Width / 2;
            var centerY = arcValues.ArcSize.Height / 2;
            var correctionOffset = arcValues.StrokeThickness / 2;
            var angle = arcValues.StartAngle + arcValues.SweepAngle;

            var x = (centerX - correctionOffset) * Math.Cos(angle * (Math.PI / 180)) + centerX;
            var y = -((centerY - correctionOffset) * Math.Sin(angle * (Math.PI / 180))) + centerY;
            return new Point(x, y);
        }
    }

    // PRQA S 2176, 4204 ++
    /// <summary>
    /// Encloses the values necessary to define the angles and dimentions to an arc
    /// </summary>
    public sealed class ArcValues
    {
        /// <summary>
        /// The Width and Height of the arc.
        /// </summary>
        public Size ArcSize { get; set; }

        /// <summary>
        /// The location, in degree which the arc stars its drawing.
        /// </summary>
        public double StartAngle { get; set; }

        /// <summary>
        /// Sweep angle for this arc.
        /// </summary>
        public double SweepAngle { get; set; }

        /// <summary>
        /// Starke thickness, which is half-in half-out of the geometry.
        /// </summary>
        public double StrokeThickness { get; set; }

        /// <summary>
        /// Determines wether an arc will close to its center or not.
        /// </summary>
        public bool CompletePie { get; set; }
    }
    // PRQA S 2176, 4204 --
}
