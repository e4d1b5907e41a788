#region

using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

#endregion

namespace NationalInstruments.Controls.LabVIEW.Design
{   
    /// <summary>
    /// Helper class for recursing over the visitor
    /// </summary>
    public class BasePathVisitorTraverser
    {
        /// <summary>
        /// Walks a path depth-first, visiting each parent before its children: path, then geometry,
        /// then each figure, then that figure's segments, all in collection order.
        /// </summary>
        private readonly IPathVisitor _visitor;

        /// <summary>
        /// The visitor.
        /// </summary>
        protected IPathVisitor Visitor
        {
            get 
            {
                return _visitor;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasePathVisitorTraverser"/> class.
        /// </summary>
        /// <param name="visitor"></param>
        public BasePathVisitorTraverser(IPathVisitor visitor)
        {
            _visitor = visitor;
        }

        /// <summary>
        /// Accepts the path visitor.
        /// </summary>
        /// <param name="p"></param>
        public virtual void Accept(Path p)
        {
            // A PathGeometry is walked down to its segments. Any other Geometry gets one
            // Visit(Geometry) with no descent. Null Data stops after the path itself.
            Visitor.Visit(p);
            var geometry = p.Data as PathGeometry;
            if (geometry != null)
            {
                Accept(geometry);
            }
            else
            {
                if (p.Data != null)
                {
                    Accept(p.Data);
                }
            }                                                
        }

        /// <summary>
        /// Accepts the path visitor.
        /// </summary>
        /// <param name="geometry"></param>
        public virtual void Accept(PathGeometry geometry)
        {
            Visitor.Visit(geometry);
            // The reverser depends on this fixed order: two walks over an unchanged geometry must
            // meet the points in exactly the same sequence.
            foreach (PathFigure pathFigure in geometry.Figures)
            {                
                Accept(pathFigure);
            }
        }

        /// <summary>
        /// Accepts the path visitor.
        /// </summary>
        /// <param name="geometry"></param>
        public virtual void Accept(Geometry geometry)
        {            
            Visitor.Visit(geometry);            
        }

        /// <summary>
        /// Accepts the path visitor.
        /// </summary>
        /// <param name="figure"></param>
        public virtual void Accept(PathFigure figure)
        {
            Visitor.Visit(figure);
            // Dispatch is by type test. Segments of any type not listed here are not visited at
            // all.
            foreach (PathSegment segment in figure.Segments)
            {
                var lineSegment = segment as LineSegment;
                if (lineSegment != null)
                {
                    Accept(lineSegment);
                    continue;
                }
                var polyLineSegment = segment as PolyLineSegment;
                if (polyLineSegment != null)
                {
                    Accept(polyLineSegment);
                    continue;
                }
                var quadraticBezierSegment = segment as QuadraticBezierSegment;
                if (quadraticBezierSegment != null)
                {
                    Accept(quadraticBezierSegment);
                    continue;
                }
                var bezierSegment = segment as BezierSegment;
                if (bezierSegment != null)
                {
                    Accept(bezierSegment);
                    continue;
                }
                var arcSegment = segment as ArcSegment;
                if (arcSegment != null)
                {
                    Accept(arcSegment);
                    continue;
                }
            }
        }

        /// <summary>
        /// Accepts the path visitor.
        /// </summary>
        /// <param name="segment"></param>
        public virtual void Accept(PolyLineSegment segment)
        {            
            Visitor.Visit(segment);            
        }

        /// <summary>
        /// Accepts the path visitor.
        /// </summary>
        /// <param name="segment"></param>
        public virtual void Accept(LineSegment segment)
        {                        
            Visitor.Visit(segment);
        }

        /// <summary>
        /// Accepts the path visitor.
        /// </summary>
        public virtual void Accept(QuadraticBezierSegment segment)
        {            
            Visitor.Visit(segment);
        }

        /// <summary>
        /// Accepts the path visitor.
        /// </summary>
        public virtual void Accept(BezierSegment segment)
        {            
            Visitor.Visit(segment);
        }

        /// <summary>
        /// Accepts the path visitor.
        /// </summary>
        public virtual void Accept(ArcSegment segment)
        {            
            Visitor.Visit(segment);
        }
    }   

    /// <summary>
    /// This visitor reverses the path visit.
    /// </summary>
    public class PathGeometryReverser : BasePathVisitor
    {
        /// <summary>
        /// Every point is pushed in walk order, then popped in the same walk order, so the points
        /// come back last-first. Start S with lines to A and B pushes S, A, B. The second pass sets
        /// start B, then lines to A and S.
        /// </summary>
        private Stack<Point> _points;
        private bool _building;

        /// <summary>
        /// Reverses the specified geometry.
        /// </summary>
        public void Reverse(PathGeometry geometry)
        {
            var visitor = new BasePathVisitorTraverser(this);
            // A fresh stack is made on each call. Pushes and pops stay balanced only if the
            // geometry is not changed between the two passes.
            _points = new Stack<Point>();
            _building = true;
            visitor.Accept(geometry);
            _building = false;
            visitor.Accept(geometry);
        }

        /// <summary>
        /// Visits the specified figure.
        /// </summary>
        /// <param name="figure">The figure.</param>
        public override void Visit(PathFigure figure)
        {
            if (_building)
            {
                // The stack spans the whole geometry. With several figures, the first figure
                // receives points from the last one.
                _points.Push(figure.StartPoint);
            }
            else
            {
                figure.StartPoint = _points.Pop();
                var segments = new List<PathSegment>(figure.Segments);
                segments.Reverse();
                figure.Segments.Clear();
                foreach (PathSegment segment in segments)
                {
                    figure.Segments.Add(segment);
                }
            }
        }

        /// <summary>
        /// Visits the specified segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        public override void Visit(PolyLineSegment segment)
        {            
            if (_building)
            {
                PointCollection pc = segment.Points;                                
                pc.ForEach(point =>
                            _points.Push(point));
                return;
            }

            // Indexes ascend while the pops come off last-first, so the polyline's own points also
            // come out reversed.
            for (int i = 0; i < segment.Points.Count; i++)
            {
                segment.Points[i] = _points.Pop();
            }
        }

        /// <summary>
        /// Visits the specified segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        public override void Visit(LineSegment segment)
        {
            if (_building)
            {
                _points.Push(segment.Point);
            }
            else
            {
                segment.Point = _points.Pop();
            }
        }

        /// <summary>
        /// Visits the specified segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        public override void Visit(QuadraticBezierSegment segment)
        {
            if (_building)
            {                
                _points.Push(segment.Point1);
                _points.Push(segment.Point2);
            }
            else
            {
                // Start S with a quadratic (C, E) pushes S, C, E. Popping gives start E, Point1 C
                // and Point2 S.
                segment.Point1 = _points.Pop();
                segment.Point2 = _points.Pop();
            }
        }

        /// <summary>
        /// Visits the specified segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        public override void Visit(BezierSegment segment)
        {
            // Start S with a cubic (C1, C2, E) reverses to start E, then C2, C1, S.
            if (_building)
            {                                
                _points.Push(segment.Point1);
                _points.Push(segment.Point2);
                _points.Push(segment.Point3);
            }
            else
            {
                segment.Point1 = _points.Pop();
                segment.Point2 = _points.Pop();
                segment.Point3 = _points.Pop();
            }
        }

        /// <summary>
        /// Visits the specified segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        public override void Visit(ArcSegment segment)
        {
            // Running an arc backwards swaps its sweep direction. Size, RotationAngle and
            // IsLargeArc are left as they are.
            if (_building)
            {                
                _points.Push(segment.Point);
            }
            else
            {
                // Flipping!
                segment.SweepDirection = segment.SweepDirection == SweepDirection.Clockwise ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;
                segment.Point = _points.Pop();
            }
        }
    }

    /// <summary>
    /// This visitor clones the geometry
    /// </summary>
    public class PathGeometryCloner : BasePathVisitor
    {
        /// <summary>
        /// Relies on the traverser visiting each figure before its segments: _copiedFigure is the
        /// figure that the following segments are added to.
        /// </summary>
        private PathGeometry _copiedGeometry;
        private PathFigure _copiedFigure;

        /// <summary>
        /// Clones the specified geometry.
        /// </summary>
        /// <param name="geometry">The geometry.</param>
        public PathGeometry Clone(PathGeometry geometry)
        {
            // A new target is made on each call, so one cloner can copy several geometries in
            // turn.
            _copiedGeometry = new PathGeometry();
            var visitor = new BasePathVisitorTraverser(this);
            visitor.Accept(geometry);
            return _copiedGeometry;
        }

        /// <summary>
        /// Visits the specified figure.
        /// </summary>
        /// <param name="figure">The figure.</param>
        public override void Visit(PathFigure figure)
        {
            // New figure and segment objects are made, so editing the copy never changes the
            // source.
            _copiedFigure = new PathFigure();
            _copiedFigure.StartPoint = figure.StartPoint;
            _copiedFigure.IsClosed = figure.IsClosed;
            _copiedFigure.IsFilled = figure.IsFilled;
            _copiedGeometry.Figures.Add(_copiedFigure);
        }
        
        /// <summary>
        /// Visits the specified segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        public override void Visit(ArcSegment segment)
        {
            var newSegment = new ArcSegment();
            newSegment.Point = segment.Point;
            newSegment.SweepDirection = segment.SweepDirection;
            newSegment.Size = segment.Size;
            newSegment.IsLargeArc = segment.IsLargeArc;
            newSegment.RotationAngle = segment.RotationAngle;

            _copiedFigure.Segments.Add(newSegment);
        }

        /// <summary>
        /// Visits the specified segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        public override void Visit(LineSegment segment)
        {
            var newSegment = new LineSegment();
            newSegment.Point = segment.Point;            
            _copiedFigure.Segments.Add(newSegment);
        }

        /// <summary>
        /// Visits the specified segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        public override void Visit(PolyLineSegment segment)
        {
            var newSegment = new PolyLineSegment();
            // Point is a struct, so the copied collection holds values, not shared references.
            newSegment.Points.AddRange(segment.Points);
            _copiedFigure.Segments.Add(newSegment);
        }

        /// <summary>
        /// Visits the specified segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        public override void Visit(QuadraticBezierSegment segment)
        {
            var newSegment = new QuadraticBezierSegment();
            newSegment.Point1 = segment.Point1;
            newSegment.Point2 = segment.Point2;
            _copiedFigure.Segments.Add(newSegment);
        }

        /// <summary>
        /// Visits the specified segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        public override void Visit(BezierSegment segment)
        {
            var newSegment = new BezierSegment();
            newSegment.Point1 = segment.Point1;
            newSegment.Point2 = segment.Point2;
            newSegment.Point3 = segment.Point3;
            _copiedFigure.Segments.Add(newSegment);
        }
    }
}
