/*
 * Draws a single straight line on a designer panel as a Path shape, with its geometry stored
 * relative to the first click. BeginShape creates the element with a one-figure PathGeometry
 * starting at (0,0), and OnMouseMove keeps a two-point Polyline preview from that click to the
 * cursor. A release after a second click, or EndShape, turns the preview's end point into a
 * LineSegment committed in a transaction, then runs the common path finishing. ShapeFinished then
 * passes the line's absolute start and end points to ShapeJoinerHelper, whose result replaces the
 * current element.
 */
namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows.Controls.Primitives;
    using NationalInstruments.Controls;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.Core.Platform.Restricted;
    using NationalInstruments.Controls.LabVIEW.Design.Modeling;

    public class LineShapeBuilder : ShapeBuilderBase
    {
        /// <summary>
        /// Panel position of the most recent BeginShape, used as the preview's start and as the
        /// reference for Shift snapping.
        /// </summary>
        private Point _lastPoint;
        private Polyline _rubberLine;
        /// <summary>
        /// Set by any mouse move while drawing; if it stays false, EndShape adds a tiny segment so
        /// the path is not left without one.
        /// </summary>
        private bool _moved = false;
        /// <summary>
        /// Panel point that maps to geometry (0,0); every segment point has it subtracted.
        /// </summary>
        private Point _lastGeometryOrigin;
        /// <summary>
        /// Stays true until BeginShape is called again while already drawing, so OnMouseUp ignores
        /// the release of the press that started the line.
        /// </summary>
        bool _firstClick = true;

        public LineShapeBuilder(XamlElement el)
            : base(el)
        {
            ShapeType = typeof(Path);
            ShapeName = "Line";            
        }

        public override void BeginShape(Point position)
        {
            if (!Drawing)
            {
                BeginNewShape(ShapeType);
                InitialPoint = position;

                _lastGeometryOrigin = position;
                PathGeometry geom = new PathGeometry();
                PathFigureCollection figs = new PathFigureCollection();
                PathFigure fig = new PathFigure();
                // The figure starts at (0,0) because geometry coordinates are offsets from
                // _lastGeometryOrigin.
                fig.StartPoint = new Point(0, 0);
                figs.Add(fig);
                geom.Figures = figs;
                using (IActiveTransaction t = CurrentShapeElement.TransactionManager.BeginTransaction("Setup shape", TransactionPurpose.User))
                {
                    CurrentShapeElement.SetValueProperty(DataIdentifier, geom);
                    InitializeCommonProperties();
                    t.Commit();
                }
            }
            else
            {
                // A press while drawing is the second click, so the next mouse up ends the line.
                _firstClick = false;
            }
            _lastPoint = position;
        }

        private void CompleteLine(Point position)
        {
            // Converts a panel point to geometry space and appends it as a LineSegment, writing
            // the geometry back in one transaction. For example, origin (100,50) and position
            // (130,90) give a segment point of (30,40).
            Point lastPoint = new Point(0, 0);
            PathGeometry curGeom = (PathGeometry)CurrentShapeElement.GetValueProperty(DataIdentifier);
            PathGeometry geom = CopyPathGeometry(curGeom);

            PathFigureCollection figs = geom.Figures;
            PathFigure fig = figs[0];

            lastPoint.X = position.X - _lastGeometryOrigin.X;
            lastPoint.Y = position.Y - _lastGeometryOrigin.Y;

            LineSegment ln = new LineSegment();
            ln.Point = lastPoint;

            fig.Segments.Add(ln);

            using (IActiveTransaction t = CurrentShapeElement.TransactionManager.BeginTransaction("Update line", TransactionPurpose.User))
            {
                CurrentShapeElement.SetValueProperty(DataIdentifier, geom);
                t.Commit();
            }
        }

        public override bool OnMouseUp(Point position)
        {
            if (!_firstClick)
            {
                if (_rubberLine != null)
                {
                    // The preview's end point is used instead of the mouse position so a
                    // Shift-snapped preview is what gets committed.
                    position = _rubberLine.Points[_rubberLine.Points.Count - 1];
                    Panel.Children.Remove(_rubberLine);
                    _rubberLine = null;

                    CompleteLine(position);
                }

                EndShape();
                return true;
            }

            return false;
        }

        public override bool CancelShape()
        {
            // The preview lives directly in the panel's children, so it has to be removed here or
            // it would stay on screen.
            if (_rubberLine != null)
            {
                Panel.Children.Remove(_rubberLine);
                _rubberLine = null;
            }
            return base.CancelShape();
        }

        public override void OnMouseMove(Point position)
        {
            if (Drawing)
            {
                _moved = true;

				// With Shift held, the offset from _lastPoint goes through GetNextPoint and is
				// then added back to _lastPoint to give a panel position again.
				if (KeyboardHelpers.IsShiftKeyDown())
				{
					Point deltaPosition = new Point();
					deltaPosition.X = position.X - _lastPoint.X;
					deltaPosition.Y = position.Y - _lastPoint.Y;

					position = GetNextPoint(deltaPosition);
					position.X += _lastPoint.X;
					position.Y += _lastPoint.Y;
				}

                if (_rubberLine == null)
                {
                    _rubberLine = new Polyline();
                    _rubberLine.Points.Add(_lastPoint);
                    _rubberLine.Points.Add(position);

	                _rubberLine.Stroke = new SolidColorBrush(Color.FromArgb(255, 160, 208, 220));
                    _rubberLine.StrokeThickness = DefaultStrokeThickness;
                    _rubberLine.StrokeEndLineCap = PenLineCap.Round;
                    _rubberLine.StrokeStartLineCap = PenLineCap.Round;
                    Panel.Children.Add(_rubberLine);
                }
                else
                {
                    // Replacing the last point keeps the preview at exactly two points, from
                    // _lastPoint to the cursor.
                    _rubberLine.Points.RemoveAt(_rubberLine.Points.Count - 1);
                    _rubberLine.Points.Add(position);
                }
            }
        }
        
        public override bool EndShape()
        {
            if (!_moved)
            {
                // With no movement, a point one unit right and down is used, so a plain click
                // gives a segment of (1,1) in geometry space, because InitialPoint equals
                // _lastGeometryOrigin.
                Point position = InitialPoint;
                Point pos = new Point(position.X + 1.0, InitialPoint.Y + 1.0);

                CompleteLine(pos);
            }

            // Reached when EndShape is called while the preview is still showing, since OnMouseUp
            // clears the preview before calling here.
            if (_rubberLine != null)
            {
                Point position = _rubberLine.Points[_rubberLine.Points.Count - 1];
                Panel.Children.Remove(_rubberLine);
                _rubberLine = null;

                CompleteLine(position);
            }

            PathEditingUtilities.CommonEndPathBuilding(CurrentShapeElement as PathModelElement, Panel, _lastGeometryOrigin);

            base.EndShape();
            return true;
        }

        private Point GetEndPoint()
        {
            // Adds the element's Canvas.Left and Canvas.Top to the last segment's point to get the
            // end point in panel coordinates. This assumes that segment is a LineSegment, which
            // CompleteLine provides.
            double xOffset = (double)CurrentShapeElement.GetValueProperty(PropertyIdentifier.CanvasLeft);
            double yOffset = (double)CurrentShapeElement.GetValueProperty(PropertyIdentifier.CanvasTop);

            PathGeometry geom = (PathGeometry)CurrentShapeElement.GetValueProperty(DataIdentifier);
            PathFigureCollection figs = geom.Figures;
            PathFigure fig = figs[0];
            LineSegment line = (LineSegment)fig.Segments[fig.Segments.Count - 1];
            Point pt = line.Point;
            pt.X += xOffset;
            pt.Y += yOffset;
            return pt;
        }

        public override void ShapeFinished()
        {
            CurrentShapeElement = ShapeJoinerHelper.PossiblyJoinShapes(CurrentShapeElement, Panel, InitialPoint, GetEndPoint());
            base.ShapeFinished();
        }
    }
}
