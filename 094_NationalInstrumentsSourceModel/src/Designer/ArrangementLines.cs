/*
 * Draws dimension-style markers on a Canvas that show the gaps between a designer element and two
 * other rectangles lined up with it, and hosts that Canvas in an adorner over an edit panel.
 * ArrangementLines picks the left-to-right or top-to-bottom order of the three rectangles from its
 * ArrangeType. It maps each rectangle to drawing coordinates, then draws a marker for each gap.
 * Every line it adds is kept in _lines so that Clear can take it off the same canvas later.
 * SnapLinesAdorner exposes a Canvas and a GeneralTransform, the two kinds of argument AddLines and
 * Clear take.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Holds one gap measurement for a single arrangement. AddLines draws it and Clear erases it;
    /// the rectangles are fixed at construction.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class ArrangementLines
    {
        /// <summary>
        /// Selects which Draw*Lines method AddLines runs; any other value draws nothing.
        /// </summary>
        private ArrangeType _arrangeType;
        /// <summary>
        /// In the Horizontal and Vertical modes _rect1 is the middle rectangle; in the centered
        /// modes ElementRect is the middle one.
        /// </summary>
        private Rect _rect1;
        private Rect _rect2;
        private Brush _brush;
        /// <summary>
        /// Every Line this instance has put on a canvas, two per marker segment, so Clear can
        /// remove them.
        /// </summary>
        private Collection<Line> _lines;
        /// <summary>
        /// Panel whose coordinates TransformBounds maps rectangle positions from.
        /// </summary>
        private Panel _parentPanel;

        private Rect ElementRect { get; set; }

        /// <summary>
        /// Rectangles are expected in _parentPanel coordinates; TransformBounds maps them only when
        /// drawing.
        /// </summary>
        public ArrangementLines(Rect elementRect, Panel parentPanel, Rect r1, Rect r2, ArrangeType type)
        {
            ElementRect = elementRect;
            _rect1 = r1;
            _rect2 = r2;
            _arrangeType = type;
            _parentPanel = parentPanel;
            // Fully opaque brush for the thin top stroke of each segment.
            _brush = new SolidColorBrush(Color.FromArgb(0xFF, 0x99, 0, 0));
            _brush.Opacity = 1.0;

            _lines = new Collection<Line>();
        }

        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance","CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        public ArrangeType ArrangeType
        {
            get { return _arrangeType; }
            private set { _arrangeType = value; }
        }

      
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance","CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        public Rect Rect1
        {
            get { return _rect1; }
            private set { _rect1 = value; }
        }

        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance","CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        public Rect Rect2
        {
            get { return _rect2; }
            private set { _rect2 = value; }
        }

        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance","CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        public Brush Brush
        {
            get { return _brush; }
            private set { _brush = value; }
        }
        
        /// <summary>
        /// The checks are independent ifs, but an ArrangeType holds one value, so at most one
        /// branch draws.
        /// </summary>
        public void AddLines(Canvas drawingSurface, GeneralTransform transform)
        {
            if (_arrangeType == ArrangeType.Vertical)
            {
                DrawVerticalLines(drawingSurface, transform);
            }

            if (_arrangeType == ArrangeType.Horizontal)
            {
                DrawHorizontalLines(drawingSurface, transform);
            }

            if (_arrangeType == ArrangeType.VerticalCentered)
            {
                DrawVerticalCenteredLines(drawingSurface, transform);
            }

            if (_arrangeType == ArrangeType.HorizontalCentered)
            {
                DrawHorizontalCenteredLines(drawingSurface, transform);
            }
        }

        /// <summary>
        /// Removes the recorded lines from drawingSurface, so it must get the same canvas that
        /// AddLines drew on.
        /// </summary>
        public void Clear(Canvas drawingSurface)
        {
            foreach (Line line in _lines)
            {
                drawingSurface.Children.Remove(line);
            }
        }

        /// <summary>
        /// Only the position is mapped through the parent panel; the width and height carry over
        /// before the final transform is applied.
        /// </summary>
        private Rect TransformBounds(GeneralTransform transform, Rect rect)
        {
            var topLeft = rect.TopLeft();
            Point pt = DesignerSurfaceProperties.TranslateToUIPosition(_parentPanel, topLeft).GetPosition(_parentPanel);
            rect.X = pt.X;
            rect.Y = pt.Y;
            
            return transform.TransformBounds(rect);
        }
        
        /// <summary>
        /// Draws the segment twice at the same coordinates: a 2.5-wide white line underneath, then
        /// a 1-wide line in the given brush, which leaves a white halo around it.
        /// </summary>
        private void DrawLine(Canvas drawingSurface, Brush stroke, Point start, Point stop)
        {
            Line line = new Line();

            // Pins the Line at the canvas origin so X1/Y1/X2/Y2 act as canvas coordinates.
            Canvas.SetLeft(line, 0);
            Canvas.SetTop(line, 0);

            line.X1 = start.X;
            line.X2 = stop.X;

            line.Y1 = start.Y;
            line.Y2 = stop.Y;

            line.Stroke = Brushes.White;
            line.StrokeThickness = 2.5;
            _lines.Add(line);
            drawingSurface.Children.Add(line);

            Line line2 = new Line();

            Canvas.SetLeft(line2, 0);
            Canvas.SetTop(line2, 0);

            line2.X1 = start.X;
            line2.X2 = stop.X;

            line2.Y1 = start.Y;
            line2.Y2 = stop.Y;

            line2.Stroke = stroke;
            line2.StrokeThickness = 1;
            _lines.Add(line2);
            drawingSurface.Children.Add(line2);
        }

        /// <summary>
        /// r1 must lie left of r2. The marker spans the horizontal gap between them and the
        /// vertical span of both rectangles together.
        /// </summary>
        private void DrawHorizontalGap(Canvas drawingSurface, Rect r1, Rect r2)
        {
            double topY = Math.Min(r1.Top, r2.Top);
            double bottomY = Math.Max(r1.Bottom, r2.Bottom);
            double width = r2.Left- r1.Right;
            double height = bottomY - topY;

            // Overlapping or touching rectangles (width <= 0) and empty heights draw nothing.
            if (width <= 0 || height <= 0) return;

            Rect r = new Rect(r1.Right, topY, width, height);
            // Inflated is given -2 across and a quarter of the height vertically, in place of the
            // raw gap.
            r = r.Inflated(-2, Math.Abs(r.Height / 4));

            var ptY = new Point(r.Left, r.Top + ((r.Bottom - r.Top) / 2));
            var ptX = new Point(r.Right, ptY.Y);

            // The end ticks run a quarter of the height in from the top and bottom. For r.Top 0
            // and r.Height 40, each tick spans y 10 to 30 and the crossbar sits at y 20.
            var middleThirdHeight = r.Height / 4;
            var eyeTop = new Point(r.Left, r.Top + middleThirdHeight);
            var eyeBottom = new Point(r.Left, r.Bottom - middleThirdHeight);

            DrawLine(drawingSurface, Brush, eyeTop, eyeBottom);

            var eye2Top = new Point(r.Right, r.Top + middleThirdHeight);
            var eye2Bottom = new Point(r.Right, r.Bottom - middleThirdHeight);
            
            DrawLine(drawingSurface, Brush, eye2Top, eye2Bottom);

            DrawLine(drawingSurface, Brush, ptY, ptX);
        }

        /// <summary>
        /// The middle rectangle is _rect1, placed between ElementRect and _rect2. Their order comes
        /// only from comparing _rect1 with _rect2.
        /// </summary>
        private void DrawHorizontalLines(Canvas drawingSurface, GeneralTransform transform)
        {
            Rect left = new Rect();
            Rect right = new Rect();

            var r1 = _rect1;
            var r2 = _rect2;
            // Example: _rect1 at x 20–30 and _rect2 at x 40–50 gives ElementRect → _rect1 →
            // _rect2. With ElementRect at x 0–10, that draws gaps 10–20 and 30–40.
            if (r1.Right < r2.Left)
            {
                left = ElementRect;
                right = _rect2;
            }
            else if (r2.Right < r1.Left)
            {
                left = _rect2;
                right = ElementRect;
            }
            else
            {
                // _rect1 and _rect2 overlap horizontally, so no order can be set.
                return;
            }


            // All three rectangles are mapped before measuring, so the gaps are computed in
            // drawing coordinates.
            left = this.TransformBounds(transform, left);
            r1 = this.TransformBounds(transform, r1);
            right = this.TransformBounds(transform, right);

            this.DrawHorizontalGap(drawingSurface, left, r1);
            this.DrawHorizontalGap(drawingSurface, r1, right);
        }

        /// <summary>
        /// ElementRect is always the middle. _rect1 and _rect2 are sorted to either side of it, but
        /// the element's own position is not compared.
        /// </summary>
        private void DrawHorizontalCenteredLines(Canvas drawingSurface, GeneralTransform transform)
        {
            var element = ElementRect;
            Rect left = new Rect();
            Rect middle = element;
            Rect right = new Rect();
            
            var r1 = _rect1;
            var r2 = _rect2;
            if (r1.Right < r2.Left)
            {
                left = _rect1;
                right = _rect2;
            }
            else if (r2.Right < r1.Left)
            {
                left = _rect2;
                right = _rect1;
            }
            else
            {
                return;
            }

            left = this.TransformBounds(transform, left);
            middle = this.TransformBounds(transform, middle);
            right = this.TransformBounds(transform, right);

            this.DrawHorizontalGap(drawingSurface, left, middle);
            // A side on which ElementRect does not leave a positive gap is skipped inside
            // DrawHorizontalGap.
            this.DrawHorizontalGap(drawingSurface, middle, right);
        }

        /// <summary>
        /// r1 must lie above r2. The marker spans the vertical gap and the horizontal span of both
        /// rectangles together.
        /// </summary>
        private void DrawVerticalGap(Canvas drawingSurface, Rect r1, Rect r2)
        {
            double leftX = Math.Min(r1.Left, r2.Left);
            double rightX = Math.Max(r1.Right, r2.Right);
            
            double width = rightX- leftX;
            double height = r2.Top - r1.Bottom;

            if (width <= 0 || height <= 0) return;

            Rect r = new Rect(leftX, r1.Bottom, width, height);

            // Gaps up to 10 units in either dimension get no marker, so tiny gaps are not
            // cluttered.
            if(!(r.Width>10 && r.Height>10))
                return;

            // Inflated is given a quarter of the width across and -3 vertically.
            r = r.Inflated(-r.Width / 4, -3);

            var ptX = new Point((r.Right+r.Left)/2, r.Top);
            var ptY = new Point(ptX.X, r.Bottom);

            // The caps run a quarter of the width in from each side; for r.Width 40 each cap
            // covers the middle 20 units, and the vertical bar runs down the center.
            var middleThirdWidth = r.Width / 4;
            var eyeLeft = new Point(r.Left + middleThirdWidth, r.Top);
            var eyeRight = new Point(r.Right - middleThirdWidth, r.Top);

            DrawLine(drawingSurface, Brush, eyeLeft, eyeRight);

            var eye2Left = new Point(r.Left + middleThirdWidth, r.Bottom);
            var eye2Right = new Point(r.Right - middleThirdWidth, r.Bottom);

            DrawLine(drawingSurface, Brush, eye2Left, eye2Right);

            DrawLine(drawingSurface, Brush, ptX, ptY);
        }

        /// <summary>
        /// Vertical counterpart of DrawHorizontalLines: _rect1 is the middle, and ElementRect and
        /// _rect2 go above or below it by comparing _rect1 with _rect2.
        /// </summary>
        private void DrawVerticalLines(Canvas drawingSurface, GeneralTransform transform)
        {
            Rect top = new Rect();
            Rect bottom = new Rect();

            var r1 = _rect1;
            var r2 = _rect2;
            // For example, _rect1 ending at y 30 with _rect2 starting at y 40 puts ElementRect on
            // top and _rect2 at the bottom.
            if (r1.Bottom < r2.Top)
            {
                top = ElementRect;
                bottom = _rect2;
            }
            else if (r2.Bottom < r1.Top)
            {
                top = _rect2;
                bottom = ElementRect;
            }
            else
            {
                return;
            }


            top = this.TransformBounds(transform, top);
            r1 = this.TransformBounds(transform, r1);
            bottom = this.TransformBounds(transform, bottom);

            this.DrawVerticalGap(drawingSurface, top, r1);
            this.DrawVerticalGap(drawingSurface, r1, bottom);
        }

        /// <summary>
        /// Vertical counterpart of DrawHorizontalCenteredLines, with ElementRect between _rect1 and
        /// _rect2 ordered top to bottom.
        /// </summary>
        private void DrawVerticalCenteredLines(Canvas drawingSurface, GeneralTransform transform)
        {
            var element = ElementRect;
            Rect top = new Rect();
            Rect middle = element;
            Rect bottom = new Rect();

            var r1 = _rect1;
            var r2 = _rect2;
            if (r1.Bottom < r2.Top)
            {
                top = _rect1;
                bottom = _rect2;
            }
            else if (r2.Bottom < r1.Top)
            {
                top = _rect2;
                bottom = _rect1;
            }
            else
            {
                return;
            }

            top = this.TransformBounds(transform, top);
            middle = this.TransformBounds(transform, middle);
            bottom = this.TransformBounds(transform, bottom);

            this.DrawVerticalGap(drawingSurface, top, middle);
            this.DrawVerticalGap(drawingSurface, middle, bottom);
        }
    }
    
    /// <summary>
    /// Adorner over an edit panel whose only visual child is a Canvas that the gap markers are
    /// drawn on.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class SnapLinesAdorner : Adorner
    {
        VisualCollection _visualChildren;
        Canvas _drawingSurface;
        bool _didArrange;
        
        /// <summary>
        /// editPanel becomes AdornedElement; ArrangeOverride casts it to FrameworkElement.
        /// </summary>
        internal SnapLinesAdorner(Panel editPanel)
            : base(editPanel)
        {
            _visualChildren = new VisualCollection(this);
            _drawingSurface = new Canvas();
            _drawingSurface.Background = null;
            // A null background and IsHitTestVisible off let mouse input pass through the canvas
            // to the designer below.
            _drawingSurface.IsHitTestVisible = false;

            _visualChildren.Add(_drawingSurface);
        }

        public Canvas DrawingSurface
        {
            get { return _drawingSurface; }
        }

        /// <summary>
        /// Transform from the canvas to the adorned element, for mapping rectangles before drawing.
        /// </summary>
        public GeneralTransform DrawingTransform
        {
            get
            {
                // Before the first arrange the canvas has no placement, so UpdateLayout forces a
                // layout pass that runs ArrangeOverride.
                if (!_didArrange)
                {
                    UpdateLayout();
                }

                return DesignerNodeHelpers.GetAdornerTransform(_drawingSurface, AdornedElement);
            }
        }
        
        /// <summary>
        /// Measures the canvas but reports zero desired size, so the adorner requests no layout
        /// space.
        /// </summary>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size constraint)
        {
            _drawingSurface.Measure(constraint);
            return new System.Windows.Size();
        }

        /// <summary>
        /// Places the canvas over the adorned element's visual bounds, mapped into adorner
        /// coordinates.
        /// </summary>
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            // Set before the try block, so a failed arrange still stops DrawingTransform from
            // forcing another layout pass.
            _didArrange = true;

            try
            {
                var transform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);               
                Rect bounds = UIHelpers.GetVisualBoundingRect((FrameworkElement)AdornedElement, this);
                bounds = transform.TransformBounds(bounds);

                _drawingSurface.Arrange(bounds);
            }
            catch (InvalidOperationException)
            {
                // If a transform or bounds cannot be computed, the arrange returns zero size and
                // leaves the canvas where it was.
                return new System.Windows.Size();
            }
            catch (ArgumentException)
            {
                return new System.Windows.Size();
            }
            return finalSize;
        }

        /// <summary>
        /// Returns a zero-offset translation in place of the adorner layer's positioning, so the
        /// canvas placement comes only from ArrangeOverride.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            return new TranslateTransform();
        }

        /// <summary>
        /// The VisualCollection holds only the drawing canvas, so the only valid index is 0.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return _visualChildren.Count;
            }
        }
    }
}
