// Written new: the legend glyph that HtmlGraphCommands shows as a cursor's icon in the collection editor; declared in
// no part. It draws its renderer's legend (LegendRenderArgs) as WPF shapes, as the graph's vector target draws plots.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Shows the legend glyph of a renderer (a plot renderer, a cursor) on its background.
    /// </summary>
    public class LegendGlyph : Control
    {
        /// <summary>
        /// Clipping keeps shapes that reach past the glyph's edges inside its area, for example a
        /// constant line stretched by its screen offsets.
        /// </summary>
        private readonly Canvas _canvas = new Canvas { ClipToBounds = true };
        private IRenderable _renderer;

        /// <summary>Initializes a new instance of the <see cref="LegendGlyph"/> class.</summary>
        public LegendGlyph()
        {
            // The glyph defaults to 16 by 16 pixels. Redraw uses these values unless Width or
            // Height has been set to NaN.
            Width = 16;
            Height = 16;
            // The canvas is the glyph's only visual child and is drawn without a control template.
            // VisualChildrenCount and GetVisualChild below must keep returning it.
            AddVisualChild(_canvas);
            // Binding the canvas background to the glyph's Background lets setting Background on
            // the glyph colour the area behind the shapes.
            _canvas.SetBinding(Panel.BackgroundProperty, new System.Windows.Data.Binding(nameof(Background)) { Source = this });
        }

        /// <summary>Gets or sets the renderer whose legend is drawn; it is drawn again when it is invalidated.</summary>
        public IRenderable Renderer
        {
            get { return _renderer; }
            set
            {
                // The glyph unsubscribes from the old renderer before replacing it, so later
                // invalidations of that renderer no longer redraw this glyph.
                if (_renderer != null)
                {
                    _renderer.Invalidated -= OnRendererInvalidated;
                }
                _renderer = value;
                if (_renderer != null)
                {
                    _renderer.Invalidated += OnRendererInvalidated;
                }
                // Setting null also redraws, which clears the canvas and leaves only the
                // background.
                Redraw();
            }
        }

        /// <summary>Gets the shapes drawn for the glyph.</summary>
        public UIElementCollection Shapes => _canvas.Children;

        /// <summary>Draws the renderer's legend again at the glyph's size.</summary>
        public void Redraw()
        {
            // Each draw call appends shapes, so the canvas must be emptied first or every redraw
            // would stack a new legend on the old one.
            _canvas.Children.Clear();
            // A NaN dimension falls back to the laid-out size. For example, Width NaN with
            // ActualWidth 20 draws 20 wide, while before the first layout ActualWidth is 0.
            var size = new Size(double.IsNaN(Width) ? ActualWidth : Width, double.IsNaN(Height) ? ActualHeight : Height);
            _renderer?.Render(new LegendRenderArgs(new GlyphRenderTarget(this, size), size, null));
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount => 1;

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index) => _canvas;

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            _canvas.Measure(constraint);
            // The glyph reports its own Width and Height whatever constraint it is given.
            return new Size(Width, Height);
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // The canvas fills whatever rectangle the glyph is arranged in.
            _canvas.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        private void OnRendererInvalidated(object sender, RenderInvalidatedEventArgs e)
        {
            Redraw();
        }

        /// <summary>
        /// Draws into the glyph's canvas; relative positions run from 0 to 1, the vertical one upwards.
        /// </summary>
        private sealed class GlyphRenderTarget : IRenderTarget
        {
            private readonly LegendGlyph _owner;

            public GlyphRenderTarget(LegendGlyph owner, Size size)
            {
                _owner = owner;
                Size = size;
            }

            public Size Size { get; }

            public Control Owner => _owner;

            public bool IsAntiAliased => true;

            public void DrawLine(RenderTargetOptions options, Point relativeStart, Point relativeEnd)
            {
                Add(options, Polyline(false, ToScreen(relativeStart), ToScreen(relativeEnd)));
            }

            public void DrawLines(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
            {
                Add(options, Polyline(false, Points(xRelativeValues, yRelativeValues)));
            }

            public void DrawConstantLine(RenderTargetOptions options, Orientation orientation, double relativeValue)
            {
                // A full-length constant line: a vertical one sits at x = relativeValue and runs
                // from y 0 with length 1, so it spans the whole height.
                DrawConstantLine(options, orientation, orientation == Orientation.Vertical ? new Point(relativeValue, 0) : new Point(0, relativeValue), 1, 0, 0);
            }

            public void DrawConstantLine(RenderTargetOptions options, Orientation orientation, Point relativeStart, double relativeLength, double startScreenOffset, double endScreenOffset)
            {
                var start = ToScreen(relativeStart);
                if (orientation == Orientation.Vertical)
                {
                    // ToScreen flips y, so the end lies above the start on screen. Adding
                    // startScreenOffset moves the start down and subtracting endScreenOffset moves
                    // the end up, which lengthens the line at both ends. For example, on 16x16
                    // with start (0.5, 0), length 1 and offsets 2, the line runs from (8, 18) to
                    // (8, -2), and the canvas clips the overhang.
                    var end = ToScreen(new Point(relativeStart.X, relativeStart.Y + relativeLength));
                    DrawScreenLine(options, new Point(start.X, start.Y + startScreenOffset), new Point(end.X, end.Y - endScreenOffset));
                }
                else
                {
                    var end = ToScreen(new Point(relativeStart.X + relativeLength, relativeStart.Y));
                    // Horizontal case: the start moves left and the end moves right by their
                    // offsets, so here too the line grows outward.
                    DrawScreenLine(options, new Point(start.X - startScreenOffset, start.Y), new Point(end.X + endScreenOffset, end.Y));
                }
            }

            public void DrawConstantLines(RenderTargetOptions options, Orientation orientation, Buffer<double> relativeValues)
            {
                foreach (var value in relativeValues)
                {
                    DrawConstantLine(options, orientation, value);
                }
            }

            public void DrawShape(RenderTargetOptions options, Point relativePosition, PointShape shape, Size screenSize)
            {
                var center = ToScreen(relativePosition);
                var geometry = new StreamGeometry();
                using (var context = geometry.Open())
                {
                    shape.DrawShape(context, new Rect(center.X - screenSize.Width / 2, center.Y - screenSize.Height / 2, screenSize.Width, screenSize.Height));
                }
                Add(options, new Path { Data = geometry });
            }

            public void DrawShapes(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, PointShape shape, Size screenSize)
            {
                // Only as many shapes as the shorter buffer holds are drawn, and extra values in
                // the longer buffer are ignored.
                for (int i = 0; i < Math.Min(xRelativeValues.Size, yRelativeValues.Size); ++i)
                {
                    DrawShape(options, new Point(xRelativeValues[i], yRelativeValues[i]), shape, screenSize);
                }
            }

            public void DrawArea(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
            {
                Add(options, Polyline(true, Points(xRelativeValues, yRelativeValues)));
            }

            public void DrawArea(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues,
                Buffer<double> xBaselineRelativeValues, Buffer<double> yBaselineRelativeValues)
            {
                // The area runs along the values and back along the baseline.
                var points = new PointCollection(Points(xRelativeValues, yRelativeValues));
                var baseline = Points(xBaselineRelativeValues, yBaselineRelativeValues);
                // The baseline is added in reverse, so the polygon runs out along the values and
                // back along the baseline without crossing itself. For example, values A0 to A2
                // and baseline B0 to B2 give A0, A1, A2, B2, B1, B0.
                for (int i = baseline.Length - 1; i >= 0; --i)
                {
                    points.Add(baseline[i]);
                }
                Add(options, new Polygon { Points = points });
            }

            public void DrawValue<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value,
                Point relativePosition, PointAlignment alignment, Vector offset, Size relativeBounds)
            {
                // Any renderer that draws values during Render throws here. Only glyph drawing
                // calls reach a legend glyph without error.
                throw new NotSupportedException("A legend glyph draws no values.");
            }

            private void DrawScreenLine(RenderTargetOptions options, Point start, Point end)
            {
                Add(options, Polyline(false, start, end));
            }

            private Point ToScreen(Point relative)
            {
                // Relative x scales by the width, and relative y is measured from the bottom. For
                // example, (0.25, 0.75) on 16x16 maps to (4, 4).
                return new Point(relative.X * Size.Width, (1 - relative.Y) * Size.Height);
            }

            private Point[] Points(Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
            {
                var points = new Point[Math.Min(xRelativeValues.Size, yRelativeValues.Size)];
                for (int i = 0; i < points.Length; ++i)
                {
                    points[i] = ToScreen(new Point(xRelativeValues[i], yRelativeValues[i]));
                }
                return points;
            }

            private static Shape Polyline(bool closed, params Point[] points)
            {
                // A closed outline becomes a Polygon, which joins the last point back to the
                // first, while an open one stays a Polyline.
                return closed ? (Shape)new Polygon { Points = new PointCollection(points) } : new Polyline { Points = new PointCollection(points) };
            }

            private void Add(RenderTargetOptions options, Shape shape)
            {
                // The options set up the shape before it is added to the owner's canvas.
                options.SetPropertiesAndCallbacks(shape);
                _owner._canvas.Children.Add(shape);
            }
        }
    }
}
