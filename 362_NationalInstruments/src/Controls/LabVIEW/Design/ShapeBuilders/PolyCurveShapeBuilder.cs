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
    /// This class is the shape builder for creating an arbitrary "path" shape.
    /// It is the best example I have found of a shape builder build larger
    /// pieces of geometry incrementally.
    /// </summary>
    public class PolyCurveShapeBuilder : ShapeBuilderBase
    {
        /// <summary>
        /// Constructor. Be sure to set the ShapeType to null so that later on 
        /// we can resolve all drawing methods to the shape builder's Drawing
        /// methods rather than it ever looking for drawing methods on a shape.
        /// </summary>
        public PolyCurveShapeBuilder(XamlElement el)
            : base(el)
        {
            // ShapeType stays null so drawing resolves to this builder's own methods; the Path
            // type is passed explicitly to BeginNewShape on the first click instead.
            ShapeType = null;
            ShapeName = "PolyCurve";
        }

        /// <summary>
        /// Returns single line of instructions that a user is supposed
        /// to to perform to draw a shape using this shape builder
        /// </summary>
        public override string GetHelperText()
        {
            return string.Empty;
        }

        /// <summary>
        /// The preview stroke colour is static, so it is shared by every curve builder.
        /// </summary>
        static Color _rubberBezierColor = Color.FromArgb(255, 160, 208, 220);

        /// <summary>
        /// Called when mouse down, first click down in drawing or
        /// when drawing a curve and we are simply putting down points.
        /// </summary>
        public override void BeginShape(Point position)
        {
            var compositionContainer = Host.CompositionContainer;
            var elementFactory = compositionContainer.GetExportedValue<XamlElementFactory>();

            // The first click creates the shape and fixes the geometry origin at the click. Later
            // clicks append one bezier each.
            if (!Drawing)
            {
                BeginNewShape(typeof(System.Windows.Shapes.Path));
                // The first click becomes both InitialPoint and the geometry origin, so the figure
                // starts at (0,0) in geometry coordinates.
                InitialPoint = position;
                _lastGeometryOrigin = position;

                // Create a new data structure for the curve
                var pg = new PathGeometry();
                var pc = new PathFigureCollection();
                var pf = new PathFigure();
                pf.StartPoint = new Point(0, 0);
                pc.Add(pf);
                pg.Figures = pc;

                using (var transaction = CurrentShapeElement.TransactionManager.BeginTransaction("Setup shape", TransactionPurpose.User))
                {
                    // Set the curve to the Data property of the path
                    CurrentShapeElement.SetValueProperty(ShapeBuilderBase.DataIdentifier, pg);

                    InitializeCommonProperties();
                    transaction.Commit();
                }
            }
            else if (!position.Equals(_prevEndPoint))
            {
                // The click is replaced by the end of the preview bezier, so a shift-snapped point
                // lands where the preview showed it. This relies on a mouse move having built
                // _rubberBezier since the previous click.
                position = _rubberBezier.Point3;
                AddBezier(_rubberBezier);
            }

            // Shift the points before storing the new one: _prevStartPoint must hold the start of
            // the segment just added, which smoothing on the next move depends on.
            _prevStartPoint = _prevEndPoint;
            _prevEndPoint = position;
        }

        /// <summary>
        /// Adds a new bezier to the curve once a user has drawn it. This method
        /// is also used when a user had is simply creating new control points for
        /// their drawing whereby the control point provides beginning
        /// and ending tangents for their curve.
        /// </summary>
        /// <param name="segment"></param>
        private void AddBezier(BezierSegment segment)
        {
            // The stored geometry is cloned and the clone is written back inside a transaction.
            // The value already held by the element is not edited in place.
            var pathGeometry = (PathGeometry)CurrentShapeElement.GetValueProperty(ShapeBuilderBase.DataIdentifier);
            var clonedPathGeometry = ShapeBuilderBase.CopyPathGeometry(pathGeometry);
            var figures = clonedPathGeometry.Figures;
            var pathFigure = figures[0];
            var bezier = new BezierSegment();

            // For mousedown event, we convert points back to the data
            // because the X,Y is relative to the Source Panel, AND NOT
            // the shape we are drawing, which has its 0,0 set the the first
            // mousedown on the panel.
            var p1 = new Point(segment.Point1.X - _lastGeometryOrigin.X,
                segment.Point1.Y - _lastGeometryOrigin.Y);
            var p2 = new Point(segment.Point2.X - _lastGeometryOrigin.X,
                segment.Point2.Y - _lastGeometryOrigin.Y);
            var p3 = new Point(segment.Point3.X - _lastGeometryOrigin.X,
               segment.Point3.Y - _lastGeometryOrigin.Y);

            bezier.Point1 = p1;
            bezier.Point2 = p2;
            bezier.Point3 = p3;
            // This is kept so the next mouse move can adjust its second control point for a smooth
            // join.
            _lastBezier = bezier;

            pathFigure.Segments.Add(bezier);

            using (var transaction = CurrentShapeElement.TransactionManager.BeginTransaction(
                  "Update curve", TransactionPurpose.User))
            {
                CurrentShapeElement.SetValueProperty(
                    ShapeBuilderBase.DataIdentifier, clonedPathGeometry);
                transaction.Commit();
            }
        }

        /// <summary>
        /// The last bezier committed to the CurrentShapeElement.
        /// We reference this guy so that if we are assigning new
        /// points on the bezier, we can smooth our control point.
        /// By smoothing we mean trying to make the two
        /// beziers look like one shape
        /// </summary>
        private BezierSegment _lastBezier;

        /// <summary>
        /// Flags whether or not the mouse actually moved during the
        /// drawing of this shape.
        /// </summary>
        private bool _moved;

        /// <summary>
        /// Called on mouseup, this method handles the clean up of drawing a curve.
        /// By clean up we mean cleaning up the temporary "rubber" shape that is
        /// used to show the bezier that the user is drawing. This is not the
        /// curve they are really drawing, but rather, the last segment of
        /// the curve drawn. Not to be confused with the "EndShape" method which
        /// is called when they finally have decided that the full path is drawn
        /// and need to clean up all temporary stuff being held in memory from
        /// the drawing of this shape. I know, confusing eh?
        /// </summary>
        public override bool OnMouseUp(Point position)
        {
            // Only the preview is removed here. _rubberBezier keeps its points, so the next
            // BeginShape can read the snapped end.
            if (_rubberBezierHolder != null)
                Panel.Children.Remove(_rubberBezierHolder);

            return false;
        }

        public override bool CancelShape()
        {
            if (_rubberBezierHolder != null)
                Panel.Children.Remove(_rubberBezierHolder);

            return base.CancelShape();
        }

        /// <summary>
        /// A path to show the drawing of a new bezier.
        /// </summary>
        private Path _rubberBezierHolder;

        /// <summary>
        /// Bezier control to show the drawing of a new segment 
        /// on a bezier.
        /// </summary>
        private BezierSegment _rubberBezier;

        /// <summary>
        /// Store previous point in case they hit shift, which means
        /// draw a constrained horizontal or vertical line.
        /// </summary>
        private Point _prevStartPoint;

        /// <summary>
        /// Store the current point at mouse down so we can
        /// force it to be perpendicular to the previous point
        /// if the user presses shift.
        /// </summary>
        private Point _prevEndPoint;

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
                // Recording movement tells EndShape whether a real segment was drawn.
                _moved = true;
                if (_rubberBezierHolder != null)
                    Panel.Children.Remove(_rubberBezierHolder);

                // The preview path is rebuilt on every move and the previous one is removed first.
                // This way only one preview is ever on the panel.
                _rubberBezier = new BezierSegment();
                _rubberBezierHolder = new Path();
                var pathGeometry = new PathGeometry();
                _rubberBezierHolder.Data = pathGeometry;
                var collection = new PathFigureCollection();
                var pathFigure = new PathFigure();
                collection.Add(pathFigure);
                pathGeometry.Figures = collection;

                pathFigure.Segments.Add(_rubberBezier);

                pathFigure.StartPoint = _prevEndPoint;

                // Snapping works on the offset from the last placed point, which is then
                // translated back to panel coordinates.
                if (KeyboardHelpers.IsShiftKeyDown())
                {
                    Point delta = new Point();
                    delta.X = position.X - _prevEndPoint.X;
                    delta.Y = position.Y - _prevEndPoint.Y;
                    position = GetNextPoint(delta);
                    position.X += _prevEndPoint.X;
                    position.Y += _prevEndPoint.Y;
                }

                // Point2 equal to Point3 and Point1 at the start make the preview show its end
                // tangent only after smoothing adjusts it.
                _rubberBezier.Point3 = position;
                _rubberBezier.Point2 = position;
                _rubberBezier.Point1 = _prevEndPoint;

                // Smoothing works in panel space, so the shared joint point is converted out of
                // geometry space. The resulting control point is converted back before it is
                // stored.
                if (_lastBezier != null) 
                {
                    // Make the two control handles look like one
                    // And not look like a knuckle - like the two
                    // tangents are attached at a specific angle.
                    var temp = new BezierSegment();
                    temp.Point3 = ConvertGeometryToPanel(_lastBezier.Point3);
                    PathHelpers.SmoothBeziers(_prevStartPoint, temp, _rubberBezier);
                    // This edits the second control point of the last committed bezier directly,
                    // so the previous segment reshapes as the mouse moves.
                    _lastBezier.Point2 = ConvertPanelToGeometry(temp.Point2);
                }

                _rubberBezierHolder.Stroke =
                   new SolidColorBrush(_rubberBezierColor);
                _rubberBezierHolder.StrokeThickness = DefaultStrokeThickness;
                _rubberBezierHolder.StrokeEndLineCap = PenLineCap.Round;
                _rubberBezierHolder.StrokeStartLineCap = PenLineCap.Round;

                // Without this the preview would take the mouse events that must reach the panel
                // for move and up handling.
                _rubberBezierHolder.IsHitTestVisible
                    = false; // Need mousemove and mouseup to work!
                Panel.Children.Add(_rubberBezierHolder);
            }
        }

        /// <summary>
        /// Converts a point inside the shape geometry to a point
        /// inside the stuff we have to draw the lines in.
        /// </summary>
        private Point ConvertGeometryToPanel(Point pt)
        {
            return new Point(pt.X + _lastGeometryOrigin.X,
                pt.Y + _lastGeometryOrigin.Y);
        }

        /// <summary>
        /// Converts a point inside the stuff we have to draw the lines in
        /// to a point inside the shape geometry.
        /// </summary>
        private Point ConvertPanelToGeometry(Point pt)
        {
            return new Point(pt.X - _lastGeometryOrigin.X,
                pt.Y - _lastGeometryOrigin.Y);
        }

        /// <summary>
        /// Called when a shape drawing is done - may or may not
        /// be called recursively for multiple shapes.
        /// </summary>
        public override bool EndShape()
        {
            Drawing = false;

            // A plain click with no movement gets a bezier one unit down and right of
            // InitialPoint, for example (10,10) becomes (11,11). The path then never has zero
            // segments, which GetEndPoint's cast of the last segment needs.
            if (!_moved || ((PathGeometry)CurrentShapeElement.GetValueProperty(ShapeBuilderBase.DataIdentifier)).Figures[0].Segments.Count == 0)
            {
                // If the user has not moved, it is possible they just clicked. If that is
                // the case, we are going to give a simulated second click.
                var segment = new BezierSegment();
                segment.Point1 = new Point(InitialPoint.X+1, InitialPoint.Y+1);
                segment.Point2 = new Point(InitialPoint.X+1, InitialPoint.Y+1);
                segment.Point3 = new Point(InitialPoint.X+1, InitialPoint.Y+1);
                AddBezier(segment); 
           }

            // The preview must be gone before the path is finalised.
            if (_rubberBezierHolder != null)
                Panel.Children.Remove(_rubberBezierHolder);

            PathEditingUtilities.CommonEndPathBuilding(
                (PathModelElement)CurrentShapeElement, Panel, _lastGeometryOrigin);

            // Commit any changes we made in so we can return to selection state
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

            // Get the last bezier
            var bezier = (BezierSegment)pf.Segments[pf.Segments.Count - 1];
            Point p = bezier.Point3;
            p.X += left;
            p.Y += top;
            return p;
        }

        public override void ShapeFinished()
        {
            // Joining may replace CurrentShapeElement, so the result is assigned back before the
            // base class finishes.
            CurrentShapeElement = ShapeJoinerHelper.PossiblyJoinShapes(
                CurrentShapeElement, Panel, InitialPoint, GetEndPoint());

            base.ShapeFinished();
        }

        /// <summary>
        /// Closes the curve if its end point lies within the joining
        /// proximity of its start point, optionally smoothing the
        /// join so the closing bezier flows into the first one.
        /// </summary>
        public static void PossiblyCloseShape(Panel parent, PathGeometry wireGeometry, bool smoothClose)
        {
            var figures = wireGeometry.Figures;
            var startPoint = figures[0].StartPoint;
            var lastFigure = figures[figures.Count - 1];

            if (lastFigure.Segments.Count > 0)
            {
                var lastBezier = (BezierSegment)lastFigure.Segments[lastFigure.Segments.Count - 1];
                var endPoint = lastBezier.Point3;

                if (PathHelpers.Distance(startPoint, endPoint) < ShapeJoinerHelper.GetProximity(parent))
                {
                    var firstBezier = (BezierSegment)lastFigure.Segments[0];
                    var lastStart = PathHelpers.GetStartOfSegment(lastFigure, lastFigure.Segments.Count - 1);
                    // The end is snapped exactly onto the start, so the closed figure has no gap.
                    lastBezier.Point3 = startPoint;
                    lastFigure.IsClosed = true;

                    if (smoothClose)
                        PathHelpers.SmoothBeziers(lastStart, lastBezier, firstBezier);
                }
            }
        }
    }
}
