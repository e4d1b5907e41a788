using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core.Platform.Restricted;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{   
    // This class defines the Bezier shape.  The user clicks out the line segments that define the geometry for
    // the bezier.  You can then edit the shape's geometry with the direct selection tool.
    public class BezierShapeBuilder : ShapeBuilderBase
    {
        /// <summary>
        /// The last point used in the line/curve, in panel coordinates
        /// </summary>
        Point _lastPoint;
        
        /// <summary>
        /// The second to the last point used in the line/curve, in panel coordinates
        /// </summary>
        Point _lastPoint2;
        
        /// <summary>
        /// The third to last point used in the curve, in panel coordinates
        /// </summary>
        Point _lastPoint3;
        
        /// <summary>
        /// The last point used in the curve, in panel coordinates
        /// </summary>
        Point _endPoint;
        
        // Current visual for the rubber cursor drawing
        Polyline _rubberLine;
        
        // Rubber curve visual
        Path _rubberCurve;
        
        // Current state of the line
        BezierBuildStates _state;

        // Need to calculate the geometry differently due to using PanelAsCanvas and bindings so we track the last
        // geometry origin
        Point _lastGeometryOrigin;

        /// <summary>
        /// Creates a new <see cref="BezierShapeBuilder"/> with the given XamlElement
        /// </summary>
        /// <param name="el"></param>
        public BezierShapeBuilder(XamlElement el) : base(el)
        {
            // ShapeType is left null and only ShapeName identifies this builder; the build cycle
            // always starts in Start, so the first BeginShape call creates the shape.
            ShapeType = null;
            ShapeName = "Bezier";
            _state = BezierBuildStates.Start;
        }
        
        /// <summary>
        /// Helper text 
        /// </summary>
        /// <returns><see cref="ShapeBuilders.ShapeBuilderText"/></returns>
        public override string GetHelperText()
        {
            return ShapeBuilderText.BezierHelperText;
        }
      
        /// <summary>
        /// Start the bezier shape building process.
        /// </summary>
        /// <param name="position"></param>
        /// <remarks>This is called when the user clicks on the panel and draws the first line or curve segment.
        /// You are supposed to update the shape / geometry associated with the current shape element.</remarks>
        public override void BeginShape(Point position)
        {
            // This is resolved on every click, although only the Start branch below creates
            // geometry.
            XamlElementFactory elementFactory = Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            // The states advance on each click in a fixed cycle: Start, Line, QuadraticBezier,
            // Bezier, then back to Line. Each click replaces the last segment of the single figure
            // with the next segment kind.
            if (_state == BezierBuildStates.Start)
            {
                Drawing = true;
                // Start the Poly Bezier
                BeginNewShape(typeof(Path));
                
                // Get the start point from the mouse,
                InitialPoint = position;
                // Every stored geometry point is kept relative to this first click. For example,
                // with a first click at (100,50), a panel point at (130,80) is stored as (30,30).
                _lastGeometryOrigin = position;
                PathGeometry pathGeometry = new PathGeometry();
                PathFigureCollection pathFigureCollection = new PathFigureCollection();
                PathFigure pathFigure = new PathFigure();               
                // The start point of the line or curve is placed at (0,0) within the logical geometry, and then changed
                // the Layout part to position it correctly,                               
                pathFigure.StartPoint = new Point(0, 0);                             
                // This placeholder segment sits at the figure start, so the next click in the Line
                // state has a trailing LineSegment to remove and replace.
                LineSegment segment = new LineSegment();
                segment.Point = pathFigure.StartPoint;
                // _lastPoint stays in panel coordinates; it anchors the rubber preview, not the
                // stored geometry.
                _lastPoint = position;
                PathSegmentCollection pathSegmentCollection = pathFigure.Segments;
                pathSegmentCollection.Add(segment);
                pathFigureCollection.Add(pathFigure);
                pathGeometry.Figures = pathFigureCollection;               
                // The geometry and the common properties are set together so that one undo step
                // reverses both.
                using (IActiveTransaction tran = CurrentShapeElement.TransactionManager.BeginTransaction("Setup shape", TransactionPurpose.User))
                {
                    CurrentShapeElement.SetValueProperty(DataIdentifier, pathGeometry);
                    InitializeCommonProperties();
                    tran.Commit();
                }
                
                // Create a rubber line
                _rubberLine = new Polyline();
                // This rubber line is only a starting point; OnMouseMove removes it and builds a
                // fresh one on every move.
                _rubberLine.Points.Add(new Point(InitialPoint.X, InitialPoint.Y));
                _state = BezierBuildStates.Line;
                
                return;
            }
            
            if (_state == BezierBuildStates.Line)
            {
                // The last point the user drew was a line.  This mouse up ends the line segment.
                if (_rubberLine != null)
                {
                    // The preview's last point is used instead of the click position, so a SHIFT
                    // angle snap applied during the move is kept in the committed segment.
                    Point pointToMoveTo = _rubberLine.Points[_rubberLine.Points.Count - 1];               
                    PathGeometry geometryToChange = (PathGeometry)CurrentShapeElement.GetValueProperty(DataIdentifier);                
                    // We are updating the data property with different geometry so we need to copy the geometry 
                    // to have it be a different instance
                    PathGeometry newGometry = CopyPathGeometry(geometryToChange);                 
                    // Get the PathFigures and grab just the first figure
                    PathFigureCollection pathFigures = newGometry.Figures;
                    // We need to get the path figure and update it's last point.
                    PathFigure pathFigure = pathFigures[0];
                    // We will be adding a new line segment where the PathFigure's current last segment will be removed, and
                    // replaced with the line segment.
                    LineSegment changingLineSegment = new LineSegment();                    
                    // The point to update the line segment with.  To prevent problems while we are building the shape, 
                    // we'll always update the geometry to have the last line segment be at 0,0 (this is the start of the figure
                    // which was initially where the user first clicked.)  Then when its final, we offset the figure to the 
                    // final position based off the left / up properties.  see also ShapeFinished for this other logic.
                    changingLineSegment.Point = new Point(
                        pointToMoveTo.X - _lastGeometryOrigin.X,
                        pointToMoveTo.Y - _lastGeometryOrigin.Y);
                   
                    // Remove the last PathSegment, which was a LineSegment.
                    pathFigure.Segments.RemoveAt(pathFigure.Segments.Count - 1);
                    // Add the new line segment
                    pathFigure.Segments.Add(changingLineSegment);
                    
                    // Update the property now that the line has been changed
                    using (IActiveTransaction tran = CurrentShapeElement.TransactionManager.BeginTransaction("Update poly bezier line", TransactionPurpose.User))
                    {
                        // A copied geometry is stored rather than the edited original, so the
                        // property sees a new instance and the change becomes its own undo step.
                        CurrentShapeElement.SetValueProperty(DataIdentifier, newGometry);
                        tran.Commit();
                    }
                    
                    // Nuke the rubberline
                    if (_rubberLine != null)
                    {
                        Panel.Children.Remove(_rubberLine);
                        _rubberLine = null;
                    }
                    
                    // Changed the state to the option where we are adding the quadratic bezier
                    _state = BezierBuildStates.QuadraticBezier;
                    // This click position is the end of the line just committed, and the curve
                    // segments that follow end here too (see the Bezier branch).
                    _lastPoint2 = position;
                    // The preview starts with its control and end points both at the click, so it
                    // is a straight line until the pointer moves.
                    CreateRubberQuadraticBezier(_lastPoint, position, position);
                    return;
                }
            }
            else if (_state == BezierBuildStates.QuadraticBezier)
            {
                // We are done with the quadratic bezier.  This mouse up ends the quadratic bezier.
                PathGeometry geometryToChange = (PathGeometry)CurrentShapeElement.GetValueProperty(DataIdentifier);
                // This branch expects the last segment to be the LineSegment committed by the Line
                // state; the cast on the next lines depends on it.
                PathGeometry newGometry = CopyPathGeometry(geometryToChange);
                PathFigureCollection pathFigures = newGometry.Figures;                
                
                // We need to get the path figure and update the current last line segment to the quadratic bezier class
                PathFigure pathFigure = pathFigures[0];                
                PathSegmentCollection pathSegments = pathFigure.Segments;                
                QuadraticBezierSegment changingQuadraticBezierSegment = new QuadraticBezierSegment();                
                // Set the points for the quadratic bezier to be updated                    
                changingQuadraticBezierSegment.Point1 = new Point(position.X - _lastGeometryOrigin.X, position.Y - _lastGeometryOrigin.Y);
                // The quadratic curve keeps the previous line's end point, and the click just made
                // becomes its control point. For example, if the line ended at (30,30) and the
                // click is at relative (50,10), the segment is control (50,10), end (30,30).
                changingQuadraticBezierSegment.Point2 = (pathSegments[pathSegments.Count - 1] as LineSegment).Point;
                
                // remove the last segment which should be a line segment
                pathSegments.RemoveAt(pathSegments.Count - 1);
                // Add the quad bezier
                pathSegments.Add(changingQuadraticBezierSegment);
                
                // Update the property now that the line has been changed
                using (IActiveTransaction tran = CurrentShapeElement.TransactionManager.BeginTransaction("Update poly bezier quad", TransactionPurpose.User))
                {
                    CurrentShapeElement.SetValueProperty(DataIdentifier, newGometry);
                    tran.Commit();
                }
                
                //change state 
                _state = BezierBuildStates.Bezier;
                // The first control point is remembered so the cubic preview can keep it fixed
                // while the second control point follows the pointer.
                _lastPoint3 = position;
                // The cubic preview reuses this click for both control points, and its end stays
                // at _lastPoint2.
                CreateRubberBezier(_lastPoint, position, position, _lastPoint2);
                return;
            }
            else if (_state == BezierBuildStates.Bezier)
            {
                // We are done with the bezier.  This mouse up ends the bezier.
                var geometryToChange = CurrentShapeElement.GetValueProperty(DataIdentifier) as PathGeometry;                
                // We are updating the data property with different geometry so we need to copy the geometry 
                // to have it be a different instance
                PathGeometry newGometry = CopyPathGeometry(geometryToChange);                
                // Get the PathFigures and grab just the first figure
                PathFigureCollection pathFigures = newGometry.Figures;
                // We need to get the path figure and update the current last quadratic bezier to the actual bezier
                // We need to update the Point property of this bezier
                PathFigure pathFigure = pathFigures[0];                
                PathSegmentCollection pathSegments = pathFigure.Segments;  
                BezierSegment bseg = new BezierSegment();
                // The quadratic segment's control becomes the first cubic control, this click
                // becomes the second, and its end point is carried over as Point3.
                bseg.Point1 = (pathSegments[pathSegments.Count - 1] as QuadraticBezierSegment).Point1;
                bseg.Point2 = new Point(position.X - _lastGeometryOrigin.X, position.Y - _lastGeometryOrigin.Y);
                bseg.Point3 = (pathSegments[pathSegments.Count - 1] as QuadraticBezierSegment).Point2;

                // The quadratic segment is replaced in place, so the figure keeps exactly one
                // segment for each finished stroke.
                pathSegments.RemoveAt(pathSegments.Count - 1);
                pathSegments.Add(bseg);
                
                // Update the property now that the line has been changed
                using (IActiveTransaction tran = CurrentShapeElement.TransactionManager.BeginTransaction("Update poly bezier", TransactionPurpose.User))
                {
                    CurrentShapeElement.SetValueProperty(DataIdentifier, newGometry);
                    tran.Commit();
                }
                
                //change state 
                _state = BezierBuildStates.Line;                
                // Continue our process of building the new geometry for the bezier.  Now we add a dummy line segment                
                LineSegment lineSeg = new LineSegment();
                // The next line starts where the curve ended (_lastPoint2). A zero-length
                // LineSegment there keeps the invariant that the Line state always has a trailing
                // LineSegment to replace.
                lineSeg.Point = new Point(_lastPoint2.X - _lastGeometryOrigin.X, _lastPoint2.Y - _lastGeometryOrigin.Y);
                _lastPoint.X = _lastPoint2.X;
                _lastPoint.Y = _lastPoint2.Y;                
                // This is added to the geometry after the transaction has committed, so it is not
                // stored in the property.
                pathFigure.Segments.Add(lineSeg);
                if (_rubberCurve != null)
                {
                    Panel.Children.Remove(_rubberCurve);
                    _rubberCurve = null;
                }
                // The new rubber line spans from the curve end to the click. OnMouseMove replaces
                // it and adds it to the panel.
                _rubberLine = new Polyline();
                _rubberLine.Points.Add(new Point(_lastPoint2.X, _lastPoint2.Y));
                _rubberLine.Points.Add(new Point(position.X, position.Y));
            }
        }
        
        /// <summary>
        /// Called on a mouse up event
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override bool OnMouseUp(Point position)
        {
            // This always returns false; segments are committed in BeginShape, not on mouse up.
            return false;
        }
        
        /// <summary>
        /// Called on a mouse move event
        /// </summary>
        /// <param name="position"></param>
        public override void OnMouseMove(Point position)
        {
            // Rubber visuals are drawn in panel coordinates, unlike the stored geometry, which is
            // relative to _lastGeometryOrigin.
            if (_state == BezierBuildStates.Line)
            {
                // In line state, so just draw a rubberline
                if (_rubberLine != null)
                    Panel.Children.Remove(_rubberLine);
                _rubberLine = new Polyline();
                _rubberLine.Points.Add(_lastPoint);
                // If SHIFT is held down, snap to angle
                if (KeyboardHelpers.IsShiftKeyDown())
                {
                    // The snap works on the offset from the last point, and the result is moved
                    // back into panel coordinates. For example, from (10,10) to (40,12) the offset
                    // is (30,2) before snapping.
                    Point v = new Point();
                    v.X = position.X - _lastPoint.X;
                    v.Y = position.Y - _lastPoint.Y;
                    position = GetNextPoint(v);
                    position.X += _lastPoint.X;
                    position.Y += _lastPoint.Y;
                }
                _rubberLine.Points.Add(position);
                // The preview is not hit-test visible, so it never captures the clicks that build
                // the shape.
                _rubberLine.Stroke = new SolidColorBrush(Color.FromArgb(255, 160, 208, 220));
                _rubberLine.StrokeThickness = DefaultStrokeThickness;
                _rubberLine.IsHitTestVisible = false;
                Panel.Children.Add(_rubberLine);
            }
            else if (_state == BezierBuildStates.QuadraticBezier)
            {
                // Update quad bezier
                CreateRubberQuadraticBezier(_lastPoint, position, _lastPoint2);
            }
            else if (_state == BezierBuildStates.Bezier)
            {
                // Update rubber curve
                CreateRubberBezier(_lastPoint, _lastPoint3, position, _lastPoint2);
            }
        }
        
        /// <summary>
        /// Called to end the shape
        /// </summary>
        /// <returns></returns>
        /// <remarks>This sets the current shape to the final shape so the user can edit it
        /// using the direct selection tool.</remarks>
public override bool EndShape()
{
    // Update the final point.  Get the last point from the geometry
    PathGeometry geometry = CurrentShapeElement.GetValueProperty(DataIdentifier) as PathGeometry;    
    // The figure and segments are read before the end-of-building fix-up, and the end point is
    // taken from this collection later.
    PathFigureCollection pathFigures = geometry.Figures;
    PathFigure pathFigure = pathFigures[0];
    PathSegmentCollection pathSegments = pathFigure.Segments;       
    bool success = false;

    // Drawing is cleared before the fix-up, which repositions the geometry using the first-click
    // origin.
    Drawing = false;

    // Fix up the geometry of the line or polyBezier to be correctly positioned
    PathEditingUtilities.CommonEndPathBuilding((PathModelElement)CurrentShapeElement, Panel, _lastGeometryOrigin);
   
    // Commit the transaction
    if (ActiveTransaction != null)
    {
        // Rubber cleanup and end-point calculation run only when a transaction was still open.
        ActiveTransaction.Commit();
        ActiveTransaction = null;

        // Remove the rubber
        if (_rubberLine != null)
            Panel.Children.Remove(_rubberLine);
        // Remove the rubber curve
        if (_rubberCurve != null)
        {
            Panel.Children.Remove(_rubberCurve);
        }
        
        // Get the as the lastPoint so we can connect shapes together
        PathSegment lastSegment = pathSegments[pathSegments.Count - 1];
        // If the last segment is none of the three known kinds, the end point stays at (0,0) in
        // geometry coordinates.
        _endPoint = new Point();
        if (lastSegment is LineSegment)
        {
            _endPoint = (lastSegment as LineSegment).Point;
        }
        else if (lastSegment is BezierSegment)
        {
            _endPoint = (lastSegment as BezierSegment).Point3;
        }
        else if (lastSegment is QuadraticBezierSegment)
        {
            _endPoint = (lastSegment as QuadraticBezierSegment).Point2;
        }

        // Need to take this back to panel coordinates
        Path createdShape = (Path)DesignerEditControl.GetDesigner(Panel).TryGetVisualForModel(CurrentShapeElement);
        // Geometry coordinates are mapped through the shape's own geometry transform and then up
        // to the panel. This puts the end point in the same coordinate space as InitialPoint for
        // joining.
        _endPoint = createdShape.GeometryTransform.Transform(_endPoint);
        _endPoint = PlatformSupport.TransformToAncestor(createdShape, Panel).Transform(_endPoint);               
    }
    // This reports success even when no transaction was open.
    success = true;
    return success;
}

        
        /// <summary>
        /// Called when the shape building has finished
        /// </summary>
        public override void ShapeFinished()
        {
            // The join uses the first click and the computed end point, both in panel coordinates.
            // The joined element may replace CurrentShapeElement before the base finishes it.
            CurrentShapeElement = (UIElementModel)ShapeJoinerHelper.PossiblyJoinShapes(CurrentShapeElement, Panel, InitialPoint, _endPoint);
            base.ShapeFinished();
        }

        /// <summary>
        /// Called to continue a line or bezier
        /// </summary>
        /// <remarks>This is called when the user has double clicked to end the line, but then steps back
        /// into this particular shape builder.  This allows them to continue the line / poly bezier.  This
        /// is achieved by 'removing' the last point in the geometry so that we are back into building
        /// the line mode.</remarks>
        public override void ContinueShape()
        {
            // In the Line state, a trailing LineSegment already exists, so nothing needs to be
            // added.
            if (_state == BezierBuildStates.Line)
            {
                return;
            }
            
            // Go to line mode
            _state = BezierBuildStates.Line;
            
            // Setup the last point to be the current last point of the line
            PathGeometry geometryToChange = CurrentShapeElement.GetValueProperty(DataIdentifier) as PathGeometry;            
            // We are updating the data property with different geometry so we need to copy the geometry we'll 
            // be modifying 
            PathGeometry newGometry = CopyPathGeometry(geometryToChange);
            
            // Get the PathFigures and grab just the first figure, which is all of the line
            PathFigureCollection pathFigures = newGometry.Figures;
            // Only the first figure is ever built or edited.
            PathFigure pathFigure = pathFigures[0];
            // Get the last part of the last segment
            PathSegmentCollection pathSegments = pathFigure.Segments;
            
            // Add a new line segment on top of where we are stopping so we can start a new line.  The line begins
            // where the line ended.
            LineSegment changingLineSegment = new LineSegment();
            
            // In this code, grab the last point of the last line segment.
            if (pathSegments[pathSegments.Count - 1] is LineSegment)
            {
                // The new line starts at the end of the last stroke. For a quadratic segment, that
                // end is Point2, not the control Point1.
                changingLineSegment.Point = (pathSegments[pathSegments.Count - 1] as LineSegment).Point;
            }
            else if (pathSegments[pathSegments.Count - 1] is QuadraticBezierSegment)
            {
                changingLineSegment.Point = (pathSegments[pathSegments.Count - 1] as QuadraticBezierSegment).Point2;
            }
            // This duplicate end point becomes the LineSegment that the next click in the Line
            // state replaces.
            pathFigure.Segments.Add(changingLineSegment);
            
            // Update the property now that the line has been changed
            using (IActiveTransaction tran = CurrentShapeElement.TransactionManager.BeginTransaction("Continue poly bezier", TransactionPurpose.User))
            {
                CurrentShapeElement.SetValueProperty(DataIdentifier, newGometry);
                tran.Commit();
            }
            // Rubber the new line
            _lastPoint.X = _lastPoint2.X;
            _lastPoint.Y = _lastPoint2.Y;            
            if (_rubberCurve != null)
            {
                Panel.Children.Remove(_rubberCurve);
                _rubberCurve = null;
            }            
            if (_rubberLine != null)
            {
                Panel.Children.Remove(_rubberLine);
                _rubberLine = null;
            }
            _rubberLine = new Polyline();
            _rubberLine.Points.Add(new Point(_lastPoint.X, _lastPoint.Y));
        }

        /// <summary>
        /// Called to cancel the shape creation
        /// </summary>
        /// <returns></returns>
        public override bool CancelShape()
        {
            // Both previews are panel children rather than model elements, so they must be removed
            // here before the base cancels the shape.
            if (_rubberLine != null)
            {
                Panel.Children.Remove(_rubberLine);
                _rubberLine = null;
            }
            if (_rubberCurve != null)
            {
                Panel.Children.Remove(_rubberCurve);
                _rubberCurve = null;
            }
            return base.CancelShape();
            
        }
       
        /// <summary>
        /// Set's up the rubber curve (path)
        /// </summary>
        /// <returns><see cref="System.Windows.Media.PathFigure"/></returns>
        private PathFigure SetupRubberCurve()
        {
            // Each call replaces the previous preview curve, so at most one rubber curve is ever
            // on the panel.
            if (_rubberCurve != null)
            {
                Panel.Children.Remove(_rubberCurve);
            }
            _rubberCurve = new Path();
            _rubberCurve.Stroke = new SolidColorBrush(Color.FromArgb(255, 160, 208, 220));
            _rubberCurve.StrokeThickness = DefaultStrokeThickness;
            _rubberCurve.IsHitTestVisible = false;
            PathGeometry pathGeometry = new PathGeometry();
            PathFigureCollection pathFigureCollection = new PathFigureCollection();
            PathFigure pathFigure = new PathFigure();
            // A fresh segment collection is created so that callers add exactly one segment to an
            // empty figure.
            PathSegmentCollection seg = new PathSegmentCollection();
            pathFigure.Segments = seg;
            pathFigureCollection.Add(pathFigure);
            pathGeometry.Figures = pathFigureCollection;
            _rubberCurve.Data = pathGeometry;
            Panel.Children.Add(_rubberCurve);
            return pathFigure;
        }
        
        /// <summary>
        /// Creates a rubber quadratic bezier with the control points point1 and point2
        /// </summary>
        /// <param name="start"></param>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        private void CreateRubberQuadraticBezier(Point start, Point point1, Point point2)
        {
            // The start and control points are panel coordinates, because the preview path is
            // placed directly on the panel.
            PathFigure pathFigure = SetupRubberCurve();
            pathFigure.StartPoint = new Point(start.X, start.Y);
            QuadraticBezierSegment qbezier = new QuadraticBezierSegment();
            qbezier.Point1 = point1;
            qbezier.Point2 = point2;
            pathFigure.Segments.Add(qbezier);
        }
        
        /// <summary>
        /// Create a rubber bezier shape
        /// </summary>
        /// <param name="start"></param>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <param name="point3"></param>
        private void CreateRubberBezier(Point start, Point point1, Point point2, Point point3)
        {
            // The argument order follows BezierSegment: two control points, then the end point.
            PathFigure pathFigure = SetupRubberCurve();
            pathFigure.StartPoint = new Point(start.X, start.Y);
            BezierSegment bezier = new BezierSegment();
            bezier.Point1 = point1;
            bezier.Point2 = point2;
            bezier.Point3 = point3;
            pathFigure.Segments.Add(bezier);
        }
    }
   
}
