using System;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Core.Platform.Restricted;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// This class is the shape builder for creating a polyline shape
    /// built from straight line segments added incrementally.
    /// </summary>
    public class PolylineShapeBuilder : ShapeBuilderBase
    {
        /// <summary>
        /// Constructor. Sets the ShapeType to a path, whose geometry
        /// holds the line segments drawn by the user.
        /// </summary>
        public PolylineShapeBuilder(XamlElement el)
            : base(el)
        {
            // Unlike the curve builder, ShapeType is set here and passed to BeginNewShape.
            ShapeType = typeof(System.Windows.Shapes.Path);
            ShapeName = "Polyline";
            // This is read from CurrentShapeElement at construction time, before any shape has
            // been begun.
            _modelElement = CurrentShapeElement as PathModelElement;
        }

        /// <summary>
        /// The model element of the shape being drawn.
        /// </summary>
        private PathModelElement _modelElement;

        /// <summary>
        /// Flags whether or not the mouse actually moved during the
        /// drawing of this shape.
        /// </summary>
        private bool _moved;

        /// <summary>
        /// Returns single line of instructions that a user is supposed
        /// to to perform to draw a shape using this shape builder
        /// </summary>
        public override string GetHelperText()
        {
            return string.Empty;
        }

        /// <summary>
        /// Called when mouse down, first click down in drawing or
        /// when drawing a polyline and we are simply putting down points.
        /// </summary>
        public override void BeginShape(Point position)
        {
            if (!Drawing)
            {
                BeginNewShape(ShapeType);
                InitialPoint = position;
                _lastGeometryOrigin = position;
                _moved = false;

                // Create a new data structure for the polyline
                var pg = new PathGeometry();
                var pc = new PathFigureCollection();
                var pf = new PathFigure();
                pf.StartPoint = new Point(0, 0);
                pc.Add(pf);
                pg.Figures = pc;

                using (var transaction = CurrentShapeElement.TransactionManager.BeginTransaction("Setup shape", TransactionPurpose.User))
                {
                    // Set the geometry to the Data property of the path
                    CurrentShapeElement.SetValueProperty(ShapeBuilderBase.DataIdentifier, pg);

                    InitializeCommonProperties();

                    // Stretch.None keeps the drawn line coordinates at their own size instead of
                    // scaling them to the element bounds.
                    CurrentShapeElement.SetValueProperty(new PropertyIdentifier("Stretch"), Stretch.None);

                    transaction.Commit();
                }
            }
            else if (_rubberLine != null)
            {
                position = _rubberLine.Points[_rubberLine.Points.Count - 1];
                Panel.Children.Remove(_rubberLine);
                _rubberLine = null;

                AddSegment(position);
            }

            _lastPoint = position;
        }

        /// <summary>
        /// Adds a new line segment ending at the given panel position
        /// to the polyline once a user has drawn it. A polygon gets closed
        /// once it has more than one segment.
        /// </summary>
        /// <param name="position"></param>
        private void AddSegment(Point position)
        {
            // Panel to geometry conversion, for example origin (100,50) and click (160,50) give
            // (60,0).
            var p = new Point(position.X - _lastGeometryOrigin.X, position.Y - _lastGeometryOrigin.Y);

            var pathGeometry = (PathGeometry)CurrentShapeElement.GetValueProperty(ShapeBuilderBase.DataIdentifier);
            var clonedPathGeometry = ShapeBuilderBase.CopyPathGeometry(pathGeometry);
            var figures = clonedPathGeometry.Figures;
            var pathFigure = figures[0];

            var segment = new LineSegment();
            segment.Point = p;
            pathFigure.Segments.Add(segment);

            // A polygon is closed only from its second segment on, because closing a single
            // segment would just retrace it.
            if ((pathFigure.Segments.Count > 1) && (ShapeName == "Polygon"))
            {
                pathFigure.IsClosed = true;
            }
            using (var transaction = CurrentShapeElement.TransactionManager.BeginTransaction(
                  "Update polyline", TransactionPurpose.User))
            {
                CurrentShapeElement.SetValueProperty(
                    ShapeBuilderBase.DataIdentifier, clonedPathGeometry);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Called on mouseup, this method handles the clean up of drawing a line.
        /// By clean up we mean cleaning up the temporary "rubber" shape that is
        /// used to show the segment that the user is drawing. This is not the
        /// polyline they are really drawing, but rather, the last segment of
        /// the polyline drawn. Not to be confused with the "EndShape" method which
        /// is called when they finally have decided that the full path is drawn
        /// and need to clean up all temporary stuff being held in memory from
        /// the drawing of this shape. I know, confusing eh?
        /// </summary>
        public override bool OnMouseUp(Point position)
        {
            // The preview is cleared here, so the next click adds a segment only if the mouse
            // moves again first.
            if (_rubberLine != null)
            {
                Panel.Children.Remove(_rubberLine);
                _rubberLine = null;
            }

            return false;
        }

        public override bool CancelShape()
        {
            if (_rubberLine != null)
            {
                Panel.Children.Remove(_rubberLine);
                _rubberLine = null;
            }
            return base.CancelShape();
        }

        /// <summary>
        /// A polyline to show the drawing of a new segment.
        /// </summary>
        private Polyline _rubberLine;

        /// <summary>
        /// Store the current point at mouse down so we can
        /// force it to be perpendicular to the previous point
        /// if the user presses shift.
        /// </summary>
        private Point _lastPoint;

        /// <summary>
        /// The user can define this shape with relative points.
        /// So we need to set the last origin to determine
        /// which points are positioned relative to.
        /// </summary>
        private Point _lastGeometryOrigin;

        /// <summary>
        /// Called upon mouse move so that we can move the
        /// "rubber band" drawing of the line.
        /// </summary>
        public override void OnMouseMove(Point position)
        {
            if (Drawing)
            {
                _moved = true;
                // Snapping works on the offset from the last placed point, which is then
                // translated back to panel coordinates.
                if (KeyboardHelpers.IsShiftKeyDown())
                {
                    Point delta = new Point();
                    delta.X = position.X - _lastPoint.X;
                    delta.Y = position.Y - _lastPoint.Y;
                    position = GetNextPoint(delta);
                    position.X += _lastPoint.X;
                    position.Y += _lastPoint.Y;
                }

                // The preview is made once, then only its end point is replaced while the mouse
                // moves.
                if (_rubberLine == null)
                {
                    _rubberLine = new Polyline();
                    _rubberLine.Points.Add(_lastPoint);
                    _rubberLine.Points.Add(position);
                    _rubberLine.Stroke =
                       new SolidColorBrush(Color.FromArgb(255, 160, 208, 220));
                    _rubberLine.StrokeThickness = DefaultStrokeThickness;
                    _rubberLine.StrokeEndLineCap = PenLineCap.Round;
                    _rubberLine.StrokeStartLineCap = PenLineCap.Round;
                    Panel.Children.Add(_rubberLine);
                }
                else
                {
                    _rubberLine.Points.RemoveAt(_rubberLine.Points.Count - 1);
                    _rubberLine.Points.Add(position);
                }
            }
        }

        /// <summary>
        /// Called when a shape drawing is done - may or may not
        /// be called recursively for multiple shapes.
        /// </summary>
        public override bool EndShape()
        {
            Drawing = false;

            // A plain click gets a one-unit segment, for example (10,10) becomes (11,11). This
            // keeps GetEndPoint from reading an empty figure.
            if (!_moved || ((PathGeometry)CurrentShapeElement.GetValueProperty(ShapeBuilderBase.DataIdentifier)).Figures[0].Segments.Count == 0)
            {
                // If the user has not moved, it is possible they just clicked. If that is
                // the case, we are going to give a simulated second click.
                Point p = new Point(InitialPoint.X + 1, InitialPoint.Y + 1);
                AddSegment(p);
            }

            if (_rubberLine != null)
            {
                Panel.Children.Remove(_rubberLine);
                _rubberLine = null;
            }

            PathEditingUtilities.CommonEndPathBuilding(
                (PathModelElement)CurrentShapeElement, Panel, _lastGeometryOrigin);

            if (ActiveTransaction != null)
            {
                ActiveTransaction.Commit();
                ActiveTransaction = null;
            }

            return true;
        }

        /// <summary>
        /// Return the end point currently drawn for the shape.
        /// </summary>
        /// <returns></returns>
        private Point GetEndPoint()
        {
            var left = (double)CurrentShapeElement.GetValueProperty(PropertyIdentifier.CanvasLeft);
            var top = (double)CurrentShapeElement.GetValueProperty(PropertyIdentifier.CanvasTop);
            var pg = (PathGeometry)CurrentShapeElement.GetValueProperty(ShapeBuilderBase.DataIdentifier);
            var pc = pg.Figures;
            var pf = pc[0];

            // Get the last segment
            var bezier = (LineSegment)pf.Segments[pf.Segments.Count - 1];
            Point p = bezier.Point;
            p.X += left;
            p.Y += top;
            return p;
        }

        public override void ShapeFinished()
        {
            // Polygons are already closed, so only open polylines try to join nearby shapes.
            if (ShapeName != "Polygon")
            {
                CurrentShapeElement = ShapeJoinerHelper.PossiblyJoinShapes(
                    CurrentShapeElement, Panel, InitialPoint, GetEndPoint());
            }

            base.ShapeFinished();
        }
    }
}
