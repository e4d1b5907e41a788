/*
 * Draws an arc on a panel from mouse input. ArcShapeBuilderHelper is exported as an IShapeBuilder
 * tagged with ShapeType "Arc" and creates a new ArcShapeBuilder for each element it is given.
 * BeginShape creates the shape with an empty path figure. Each mouse move while Drawing, and the
 * first mouse-up, call UpdateArc, which rebuilds the single ArcSegment and the element bounds from
 * the pointer's offset from InitialPoint. The second mouse-up or EndShape commits
 * ActiveTransaction, and ShapeFinished may then join the arc with other shapes using its start and
 * end points.
 */
using System;
using System.Windows.Media;
using NationalInstruments.Core.Platform.Restricted;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// ShapeBuilder for Arc
    /// </summary>
    [Export(typeof(IShapeBuilder)), ExportMetadata("ShapeType", "Arc"), ExportMetadata("PanelType", typeof(Panel))]
    public class ArcShapeBuilderHelper : IShapeBuilder
    {
        /// <inheritdoc />
        public ShapeBuilderBase CreateShapeBuilder(XamlElement el)
        {
            return new ArcShapeBuilder(el);
        }
    }
    /// <summary>
    /// ShapeBuilder for Arc
    /// </summary>
    public class ArcShapeBuilder : ShapeBuilderBase
    {
        /// <summary>
        /// _arcing records that the first mouse-up has happened, so the next one finishes the arc.
        /// _moved records any mouse move while drawing, so EndShape knows whether a default size is
        /// needed.
        /// </summary>
        private bool _arcing, _moved;

        public ArcShapeBuilder(XamlElement el)
            : base(el)
        {
            ShapeType = typeof(ArcSweep);
            ShapeName = "Arc";
        }

        /// <inheritdoc/>        
        public override string GetHelperText()
        {
            return string.Empty;
        }

        /// <inheritdoc/>
        public override void BeginShape(Point position)
        {
            var elementFactory = Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            // Only allow the shape to start drawing, never restart drawing an already
            // in progress shape.
            if (!Drawing)
            {
                Drawing = true;
                BeginNewShape(ShapeType);
                InitialPoint = position;
                // The geometry starts as one figure at the local origin with no segments.
                // UpdateArc later adds the only ArcSegment, and OnMouseUp checks Segments.Count to
                // detect that this never happened.
                var geometry = new PathGeometry();
                var figures = new PathFigureCollection();
                var figure = new PathFigure();
                figure.StartPoint = default(Point);
                figures.Add(figure);

                geometry.Figures = figures;

                // Data, the common properties and a 1 by 1 size are committed together in one
                // transaction.
                using (var trans = CurrentShapeElement.TransactionManager.BeginTransaction("Setup shape", TransactionPurpose.User))
                {
                    CurrentShapeElement.SetValueProperty(DataIdentifier, geometry);
                    InitializeCommonProperties();
                    CurrentShapeElement.SetValueProperty(PropertyIdentifier.Width, 1.0);
                    CurrentShapeElement.SetValueProperty(PropertyIdentifier.Height, 1.0);
                    trans.Commit();
                }
            }
        }

        /// <inheritdoc/>        
        public override bool OnMouseUp(Point position)
        {
            // First mouse-up fixes the arc at this point and returns false, so drawing goes on
            // until the next mouse-up.
            if (_arcing == false)
            {
                // 1st click
                UpdateArc(position);
                _arcing = true;
                return false;
            }
            else
            {
                // 2nd click
                var geometry = CurrentShapeElement.GetValueProperty(DataIdentifier) as PathGeometry;
                PathFigureCollection figures = geometry.Figures;
                PathFigure figure = figures[0];
                // If no segment was ever built, or the pointer is back on InitialPoint, the arc
                // would be empty, so it is sized from a point one unit right and down. For
                // example, a click at (50, 50) with InitialPoint (50, 50) becomes the offset (1,
                // 1).
                if (figure.Segments.Count == 0 || (position.X == InitialPoint.X && position.Y == InitialPoint.Y))
                {
                    // Empty click with no movement; handle as worst case where we just resize to default
                    Point pt = new Point(position.X + 1, position.Y + 1);
                    UpdateArc(pt);
                }
                FinishArc();
                return true;
            }
        }

        /// <inheritdoc/>        
        public override bool EndShape()
        {
            // Clearing Drawing stops further OnMouseMove updates. If the pointer never moved, the
            // arc gets the smallest offset, (1, 1), which UpdateArc treats as the lower-right
            // case.
            Drawing = false;

            if (_moved == false)
            {
                Point pt = new Point(InitialPoint.X + 1, InitialPoint.Y + 1);
                UpdateArc(pt);
            }

            FinishArc();
            return true;
        }

        /// <summary>
        /// Converts the arc's end point, stored relative to the element, into panel coordinates by
        /// adding CanvasLeft and CanvasTop. It casts the first segment to ArcSegment, so UpdateArc
        /// must have run first.
        /// </summary>
        private Point GetEndPoint()
        {
            double endX = (double)CurrentShapeElement.GetValueProperty(PropertyIdentifier.CanvasLeft);
            double endY = (double)CurrentShapeElement.GetValueProperty(PropertyIdentifier.CanvasTop);
            var geom = (PathGeometry)CurrentShapeElement.GetValueProperty(ShapeBuilderBase.DataIdentifier);
            var figures = geom.Figures;
            var figure = figures[0];
            var arc = (ArcSegment)figure.Segments[0];
            var endPosition = arc.Point;
            endPosition.X += endX;
            endPosition.Y += endY;
            return endPosition;
        }

        /// <inheritdoc/>
        public override void ShapeFinished()
        {
            // The join result replaces CurrentShapeElement before the base class finishes, so
            // base.ShapeFinished works on whatever element the join returns.
            CurrentShapeElement = (UIElementModel)ShapeJoinerHelper.PossiblyJoinShapes(CurrentShapeElement, Panel, InitialPoint, GetEndPoint());
            base.ShapeFinished();
        }

        /// <summary>
        /// Needs an open ActiveTransaction and leaves none behind after committing it.
        /// </summary>
        private void FinishArc()
        {
            ActiveTransaction.Commit();
            ActiveTransaction = null;
        }
        /// <inheritdoc/>        
        public override void OnMouseMove(Point position)
        {
            // Moves change the arc only while Drawing is true, which BeginShape sets and EndShape
            // clears.
            if (Drawing)
            {
                _moved = true;
                UpdateArc(position);
            }
        }

        private void UpdateArc(Point position)
        {
            // From here on, position is the offset from InitialPoint. For example, InitialPoint
            // (100, 100) and pointer (140, 130) give (40, 30).
            position.X -= InitialPoint.X;
            position.Y -= InitialPoint.Y;

            var geometry = (PathGeometry)CurrentShapeElement.GetValueProperty(ShapeBuilderBase.DataIdentifier);
            // The stored geometry is copied, and the copy with its replaced segment is written
            // back through SetValueProperty instead of being edited in place.
            var newGeometry = ShapeBuilderBase.CopyPathGeometry(geometry);
            var figures = newGeometry.Figures;
            var figure = figures[0];
            ArcSegment arcSegment = new ArcSegment();
            // Sweep direction depends only on the horizontal sign, and a zero offset counts as
            // clockwise.
            if (position.X >= 0)
            {
                arcSegment.SweepDirection = SweepDirection.Clockwise;
            }
            else
            {
                arcSegment.SweepDirection = SweepDirection.Counterclockwise;
            }

            // With Shift held, both offsets take the larger magnitude and keep their signs, so the
            // radii match. For example, (40, -30) becomes (40, -40), and a zero offset becomes
            // positive.
            if (KeyboardHelpers.IsShiftKeyDown())
            {
                // Keep height and width the same
                double maxMagnitude = Math.Max(Math.Abs(position.X), Math.Abs(position.Y));
                position.X = (position.X < 0) ? -maxMagnitude : maxMagnitude;
                position.Y = (position.Y < 0) ? -maxMagnitude : maxMagnitude;
            }

            // Each radius is clamped to at least 1 for the segment Size, while the bounds below
            // still use the raw offsets.
            double width = Math.Abs(position.X);
            if (width == 0)
            {
                width = 1;
            }

            double height = Math.Abs(position.Y);
            if (height == 0)
            {
                height = 1;
            }

            arcSegment.Size = new Size(width, height);
            using (var trans = CurrentShapeElement.TransactionManager.BeginTransaction("Setup shape", TransactionPurpose.User))
            {
                // Bounds are twice each offset plus one stroke thickness: for (40, 30) that is 80
                // + stroke by 60 + stroke.
                double width2 = Math.Abs(position.X) * 2 + DefaultStrokeThickness;
                double height2 = Math.Abs(position.Y) * 2 + DefaultStrokeThickness;

                // Zero offsets fall to later branches: a positive dx with dy 0 takes the second
                // branch, dx 0 with a positive dy the third, and (0, 0) the last.
                double newLeft;
                double newTop;
                // Translate points to origin
                Point endPoint;
                Point startPoint;
                // Each branch sets the element's top-left corner and the arc's start and end
                // points in element coordinates from the offset signs. For (40, 30) from (100,
                // 100) this gives left 60, top 100, start (40, 0) and end (80, 30).
                if (position.X > 0 && position.Y > 0)
                {
                    // Lower right - sweep down and to the left
                    newLeft = InitialPoint.X - position.X;
                    newTop = InitialPoint.Y;
                    endPoint = new Point(position.X * 2, position.Y);
                    startPoint = new Point(Math.Abs(position.X), 0);
                }
                else if (position.X > 0)
                {
                    // Moving to the right but not down - sweep down and to the right
                    newLeft = InitialPoint.X;
                    newTop = InitialPoint.Y + position.Y;
                    endPoint = new Point(position.X, 0);
                    startPoint = new Point(0, Math.Abs(position.Y));
                }
                else if (position.Y > 0)
                {
                    // Moving down but not right - sweep down and to the left
                    newLeft = InitialPoint.X + position.X;
                    newTop = InitialPoint.Y;
                    endPoint = new Point(0, position.Y);
                    startPoint = new Point(Math.Abs(position.X), 0);
                }
                else
                {
                    // arc to the left and up, sweep up and to the right
                    newLeft = InitialPoint.X + 2 * position.X;
                    newTop = InitialPoint.Y + position.Y;
                    endPoint = new Point(Math.Abs(position.X), 0);
                    startPoint = new Point(2 * Math.Abs(position.X), Math.Abs(position.Y));
                }
                // The corner moves up and left by half a stroke while both points move down and
                // right by the same amount. The points therefore keep their panel positions, and
                // the corner gains half a stroke of margin.
                newLeft -= DefaultStrokeThickness / 2;
                newTop -= DefaultStrokeThickness / 2;
                startPoint = new Point(startPoint.X + DefaultStrokeThickness / 2, startPoint.Y + DefaultStrokeThickness / 2);
                endPoint = new Point(endPoint.X + DefaultStrokeThickness / 2, endPoint.Y + DefaultStrokeThickness / 2);
                CurrentShapeElement.Bounds = new Rect(newLeft, newTop, width2, height2);

                CurrentShapeElement.SetValueProperty(new PropertyIdentifier("StartPoint"), startPoint);
                CurrentShapeElement.SetValueProperty(new PropertyIdentifier("EndPoint"), endPoint);
                figure.StartPoint = startPoint;
                arcSegment.Point = endPoint;

                // The figure holds at most one segment: any earlier arc is removed before the new
                // one is added.
                if (figure.Segments.Count > 0)
                {
                    figure.Segments.RemoveAt(0);
                }
                figure.Segments.Add(arcSegment);
                CurrentShapeElement.SetValueProperty(new PropertyIdentifier("Data"), newGeometry);
                trans.Commit();
            }
        }
    }
}
