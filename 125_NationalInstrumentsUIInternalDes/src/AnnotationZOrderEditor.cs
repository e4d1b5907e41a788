/*
 * Renders the drop-down previews for choosing an annotation's z-order on a graph. Each
 * AnnotationZOrder item becomes a small scene with a sample plot and a rectangular annotation
 * shape, painted in the order that item names. The private lookup properties each resolve Instance
 * to an Annotation and read its colors, styles and font, or fall back to fixed defaults when no
 * annotation is found or no type check matches. Draw and DrawPreview both go through DrawCore;
 * only the Draw path also adds an arrow and a caption. The shape and the caption/arrow both take
 * their position from GetPreviewShapeBounds, so the arrow always lands on the shape's lower-left
 * corner.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Gives the base drop-down editor the AnnotationZOrder converter and fixed pixel sizes, and
    /// overrides its background and item drawing hooks to paint the z-order previews.
    /// </summary>
    internal class AnnotationZOrderEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Fallback values for the lookup properties below. They are used when the edited instance
        /// does not resolve to an Annotation, when its Owner is not an IGraph, or when its type
        /// matches none of the type checks.
        /// </summary>
        private static readonly Color DefaultPlotLineColor = Color.LimeGreen;
        private static readonly Color DefaultArrowColor = Color.White;
        private static readonly Color DefaultCaptionForeColor = Color.White;
        private static readonly Color DefaultCaptionBackColor = Color.Transparent;
        private static readonly Color DefaultBackColor = Color.Black;
        private static readonly Color DefaultShapeFillColor = Color.Red;
        private static readonly Color DefaultShapeLineColor = Color.White;
        private static readonly LineStyle DefaultShapeLineStyle = LineStyle.Solid;
        private static readonly FillStyle DefaultShapeFillStyle = FillStyle.Solid;
        
        /// <summary>
        /// Distance in pixels, left and down, from the shape's lower-left corner to the point named
        /// arrowTip. For example, an anchor at (58, 66) gives an arrowTip of (46, 78).
        /// </summary>
        private const int PreviewArrowOffset = 12;
        private const string PreviewCaption = "Caption";

        #region Protected members

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                // Always asks for the converter of the AnnotationZOrder type itself, whatever
                // property is being edited, so the items are converted as that enum.
                return TypeDescriptor.GetConverter(typeof(AnnotationZOrder));
            }
        }

        protected override int ItemHeight
        {
            get
            {
                return 100;
            }
        }

        protected override int PreviewWidth
        {
            get
            {
                return 175;
            }
        }

        protected override int EditorWidth
        {
            get
            {
                return 265;
            }
        }

        #endregion
        #region Private members

        /// <summary>
        /// Grid dimensions of the sample intensity data passed to GenerateSampleIntensityData,
        /// giving a 15 by 15 grid.
        /// </summary>
        private const int SizeX = 15;
        private const int SizeY = 15;
        
        // Sample waveform plot consts.
        private const int SampleDataCount = 11;
        /// <summary>
        /// Arguments to GenerateSineWaveSampleData, passed in the order count, amplitude,
        /// frequency, rate, phase. The count gives an 11-element array.
        /// </summary>
        private const int SampleDataAmplitude = 10;
        private const double SampleDataFrequency = 1;
        private const int SampleDataRate = 100;
        private const double SampleDataPhase = 0;
        
        // Looks up the plot's background color.
        private Color BackColor
        {
            get
            {
                // Stays black unless the annotation belongs to an IGraph. In that case the preview
                // matches that graph's PlotAreaColor.
                Color backColor = DefaultBackColor;

                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
                if (annotation != null && annotation.Owner != null && annotation.Owner is IGraph)
                {
                    backColor = ((IGraph)annotation.Owner).PlotAreaColor;
                }

                return backColor;
            }
        }

        // Looks up the annotation shape fill color.
        private Color ShapeFillColor
        {
            get
            {
                Color fillColor = DefaultShapeFillColor;

                // Point annotations supply their Shape* color and range annotations their Range*
                // color. The first matching type check wins, and an unmatched type keeps the red
                // default.
                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
                if (annotation != null)
                {
                    if (annotation is XYPointAnnotation)
                    {
                        fillColor = ((XYPointAnnotation)annotation).ShapeFillColor;
                    }
                    else if (annotation is XYRangeAnnotation)
                    {
                        fillColor = ((XYRangeAnnotation)annotation).RangeFillColor;
                    }
                    else if (annotation is IntensityPointAnnotation)
                    {
                        fillColor = ((IntensityPointAnnotation)annotation).ShapeFillColor;
                    }
                    else if (annotation is IntensityRangeAnnotation)
                    {
                        fillColor = ((IntensityRangeAnnotation)annotation).RangeFillColor;
                    }
                    else if (annotation is ComplexPointAnnotation)
                    {
                        fillColor = ((ComplexPointAnnotation)annotation).ShapeFillColor;
                    }
                    else if (annotation is ComplexRangeAnnotation)
                    {
                        fillColor = ((ComplexRangeAnnotation)annotation).RangeFillColor;
                    }
                    else if (annotation is MagnitudePhaseRangeAnnotation)
                    {
                        fillColor = ((MagnitudePhaseRangeAnnotation)annotation).RangeFillColor;
                    }
                    else if (annotation is MagnitudeCircleAnnotation)
                    {
                        // A MagnitudeCircleAnnotation takes no fill color from the annotation; it
                        // is fixed to Transparent. Its outline color and style come from its
                        // Circle* properties in the lookups below.
                        fillColor = Color.Transparent;
                    }
                }

                return fillColor;
            }
        }

        // Looks up the annotation shape line style.
        private LineStyle ShapeLineStyle
        {
            get
            {
                LineStyle lineStyle = DefaultShapeLineStyle;

                // Uses the same type dispatch as ShapeFillColor, reading ShapeLineStyle,
                // RangeLineStyle or CircleLineStyle. Unmatched types keep the Solid default.
                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
                if (annotation != null)
                {
                    if (annotation is XYPointAnnotation)
                    {
                        lineStyle = ((XYPointAnnotation)annotation).ShapeLineStyle;
                    }
                    else if (annotation is XYRangeAnnotation)
                    {
                        lineStyle = ((XYRangeAnnotation)annotation).RangeLineStyle;
                    }
                    else if (annotation is IntensityPointAnnotation)
                    {
                        lineStyle = ((IntensityPointAnnotation)annotation).ShapeLineStyle;
                    }
                    else if (annotation is IntensityRangeAnnotation)
                    {
                        lineStyle = ((IntensityRangeAnnotation)annotation).RangeLineStyle;
                    }
                    else if (annotation is ComplexPointAnnotation)
                    {
                        lineStyle = ((ComplexPointAnnotation)annotation).ShapeLineStyle;
                    }
                    else if (annotation is ComplexRangeAnnotation)
                    {
                        lineStyle = ((ComplexRangeAnnotation)annotation).RangeLineStyle;
                    }
                    else if (annotation is MagnitudePhaseRangeAnnotation)
                    {
                        lineStyle = ((MagnitudePhaseRangeAnnotation)annotation).RangeLineStyle;
                    }
                    else if (annotation is MagnitudeCircleAnnotation)
                    {
                        lineStyle = ((MagnitudeCircleAnnotation)annotation).CircleLineStyle;
                    }
                }

                return lineStyle;
            }
        }

        // Looks up the annotation shape fill style.
        private FillStyle ShapeFillStyle
        {
            get
            {
                FillStyle fillStyle = DefaultShapeFillStyle;

                // Uses the same type dispatch as ShapeFillColor. A MagnitudeCircleAnnotation is
                // fixed to FillStyle.None, to pair with its Transparent fill color.
                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
                if (annotation != null)
                {
                    if (annotation is XYPointAnnotation)
                    {
                        fillStyle = ((XYPointAnnotation)annotation).ShapeFillStyle;
                    }
                    else if (annotation is XYRangeAnnotation)
                    {
                        fillStyle = ((XYRangeAnnotation)annotation).RangeFillStyle;
                    }
                    else if (annotation is IntensityPointAnnotation)
                    {
                        fillStyle = ((IntensityPointAnnotation)annotation).ShapeFillStyle;
                    }
                    else if (annotation is IntensityRangeAnnotation)
                    {
                        fillStyle = ((IntensityRangeAnnotation)annotation).RangeFillStyle;
                    }
                    else if (annotation is ComplexPointAnnotation)
                    {
                        fillStyle = ((ComplexPointAnnotation)annotation).ShapeFillStyle;
                    }
                    else if (annotation is ComplexRangeAnnotation)
                    {
                        fillStyle = ((ComplexRangeAnnotation)annotation).RangeFillStyle;
                    }
                    else if (annotation is MagnitudePhaseRangeAnnotation)
                    {
                        fillStyle = ((MagnitudePhaseRangeAnnotation)annotation).RangeFillStyle;
                    }
                    else if (annotation is MagnitudeCircleAnnotation)
                    {
                        fillStyle = FillStyle.None;
                    }
                }
                return fillStyle;
            }
        }

        // Looks up the annotation shape line color.
        private Color ShapeLineColor
        {
            get
            {
                Color lineColor = DefaultShapeLineColor;

                // Uses the same type dispatch, reading ShapeLineColor, RangeLineColor or
                // CircleLineColor. Unmatched types keep the white default.
                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
                if (annotation != null)
                {
                    if (annotation is XYPointAnnotation)
                    {
                        lineColor = ((XYPointAnnotation)annotation).ShapeLineColor;
                    }
                    else if (annotation is XYRangeAnnotation)
                    {
                        lineColor = ((XYRangeAnnotation)annotation).RangeLineColor;
                    }
                    else if (annotation is IntensityPointAnnotation)
                    {
                        lineColor = ((IntensityPointAnnotation)annotation).ShapeLineColor;
                    }
                    else if (annotation is IntensityRangeAnnotation)
                    {
                        lineColor = ((IntensityRangeAnnotation)annotation).RangeLineColor;
                    }
                    else if (annotation is ComplexPointAnnotation)
                    {
                        lineColor = ((ComplexPointAnnotation)annotation).ShapeLineColor;
                    }
                    else if (annotation is ComplexRangeAnnotation)
                    {
                        lineColor = ((ComplexRangeAnnotation)annotation).RangeLineColor;
                    }
                    else if (annotation is MagnitudePhaseRangeAnnotation)
                    {
                        lineColor = ((MagnitudePhaseRangeAnnotation)annotation).RangeLineColor;
                    }
                    else if (annotation is MagnitudeCircleAnnotation)
                    {
                        lineColor = ((MagnitudeCircleAnnotation)annotation).CircleLineColor;
                    }
                }

                return lineColor;
            }
        }

        // Looks up Plot's line color.
        private Color PlotLineColor
        {
            get
            {
                Color lineColor = DefaultPlotLineColor;

                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
                if (annotation != null && annotation.Owner != null && annotation.Owner is IGraph)
                {
                    // Only the first entry of the owner graph's plot collection is used. If the
                    // collection is null or empty, or its first element is not a Plot, the preview
                    // keeps the lime green default.
                    System.Collections.IList plots = ((IGraph)annotation.Owner).GetPlotCollection();
                    if (plots != null && plots.Count > 0)
                    {
                        Plot plot = plots[0] as Plot;
                        if (plot != null)
                        {
                            lineColor = plot.LineColor;
                        }
                    }
                }

                return lineColor;
            }
        }

        // Looks up the annotation arrow color.
        private Color ArrowColor
        {
            get
            {
                // The arrow and caption lookups below read the base Annotation properties
                // directly, so they need no per-type dispatch.
                Color color = DefaultArrowColor;

                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
                if (annotation != null)
                {
                    color = annotation.ArrowColor;
                }

                return color;
            }
        }

        // Looks up the annotation caption text color.
        private Color CaptionForeColor
        {
            get
            {
                Color color = DefaultCaptionForeColor;

                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
                if (annotation != null)
                {
                    color = annotation.CaptionForeColor;
                }

                return color;
            }
        }

        // Looks up the annotation caption background color.
        private Color CaptionBackColor
        {
            get
            {
                Color color = DefaultCaptionBackColor;

                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
                if (annotation != null)
                {
                    color = annotation.CaptionBackColor;
                }

                return color;
            }
        }

        // Looks up the annotation caption's font.
        private Font CaptionFont
        {
            get
            {
                // Control.DefaultFont is the fallback when the instance does not resolve to an
                // Annotation.
                Font font = Control.DefaultFont;

                Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
                if (annotation != null)
                {
                    font = annotation.CaptionFont;
                }

                return font;
            }
        }

        #endregion

        #region Paint value code
        /// <summary>
        /// Paint background for the preview.
        /// </summary>
        /// <param name="g">Graphics object to draw into.</param>
        /// <param name="bounds">Bounds of the preview.</param>
        protected override void DrawBackground(Graphics g, Rectangle bounds)
        {
            // The background is filled only when an Annotation is resolved; otherwise this method
            // paints nothing. BackColor then resolves the annotation again on its own.
            Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
            if (annotation != null)
            {
                using (Brush backBrush = new SolidBrush(BackColor))
                {
                    g.FillRectangle(backBrush, bounds);
                }
            }
        }

        /// <summary>
        /// Draw the item as a preview of the plot, shape, caption and arrow in the drop down.
        /// </summary>
        /// <param name="g">Graphics object to draw into.</param>
        /// <param name="bounds">Bounds of where to draw.</param>
        /// <param name="item">The actual item.</param>
        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            // Passing false makes DrawCore add the caption and arrow after the plot and shape.
            DrawCore(g, bounds, item, false);
        }

        /// <summary>
        /// Draw the item as a preview of the plot and shape.
        /// </summary>
        /// <param name="g">Graphics object to draw into.</param>
        /// <param name="bounds">Bounds of where to draw.</param>
        /// <param name="item">The actual item.</param>
        protected override void DrawPreview(Graphics g, Rectangle bounds, object item)
        {
            // Passing true limits this path to the plot and the shape, with no caption or arrow.
            DrawCore(g, bounds, item, true);
        }

        private void DrawCore(Graphics g, Rectangle bounds, object item, bool isPaintValue)
        {
            // Values that are not AnnotationZOrder, or are neither AbovePlot nor BelowPlot, get no
            // plot or shape. On the Draw path they still get the caption and arrow, because that
            // step sits outside this check.
            if (item is AnnotationZOrder)
            {
                switch ((AnnotationZOrder)item)
                {
                    // Painting is back to front: whatever is drawn second covers the first. So
                    // AbovePlot draws the plot and then the shape over it, and BelowPlot reverses
                    // the two calls.
                    case AnnotationZOrder.AbovePlot:
                        DrawPreviewPlot(g, bounds);
                        DrawPreviewShape(g, bounds);
                        break;
                    case AnnotationZOrder.BelowPlot:
                        DrawPreviewShape(g, bounds);
                        DrawPreviewPlot(g, bounds);
                        break;
                }
            }


            if(!isPaintValue)
            {
                DrawPreviewCaptionAndArrow(g, bounds);
            }
        }

        private void DrawPreviewPlot(Graphics g, Rectangle bounds)
        {
            // Intensity annotations are previewed over a sample intensity plot; every other
            // instance gets a waveform plot.
            if (DesignUtility.GetInstanceOfType(Instance, typeof(IntensityAnnotation)) is IntensityAnnotation)
            {
                // The axes, color scale and plot are temporary objects created for each paint, and
                // the using blocks dispose of them once the single Draw call returns.
                using (IntensityXAxis xAxis = new IntensityXAxis())
                using (IntensityYAxis yAxis = new IntensityYAxis())
                using (ColorScale colorScale = new ColorScale())
                using (IntensityPlot plot = new IntensityPlot(xAxis, yAxis, colorScale))
                {
                    double[,] data;
                    yAxis.Mode = IntensityAxisMode.AutoScaleExact;
                    // Both intensity axes get a fixed -20 to 20 range, so the preview's extent
                    // does not depend on the sample data.
                    yAxis.Range = new Range(-20, 20);

                    xAxis.Mode = IntensityAxisMode.AutoScaleExact;
                    xAxis.Range = new Range(-20, 20);

                    // The freshly created ColorScale's range is passed to the generator together
                    // with the 15 by 15 grid size.
                    data = SampleDataGenerator.GenerateSampleIntensityData(SizeX, SizeY, colorScale.Range);

                    plot.Plot(data);
                    plot.Draw(new ComponentDrawArgs(g, bounds));
                }
            }
            else
            {
                using (XAxis xAxis = new XAxis())
                using (YAxis yAxis = new YAxis())
                using (WaveformPlot plot = new WaveformPlot(xAxis, yAxis))
                {
                    double[] data;
                    // Only the y axis gets a fixed -20 to 20 range here; the waveform's x axis
                    // keeps whatever a new XAxis starts with.
                    yAxis.Mode = AxisMode.AutoScaleExact;
                    yAxis.Range = new Range(-20, 20);

                    // The waveform takes its line color from the owner graph's first plot. The
                    // intensity branch above takes no color from the graph.
                    plot.LineColor = PlotLineColor;

                    data = SampleDataGenerator.GenerateSineWaveSampleData(SampleDataCount, SampleDataAmplitude, SampleDataFrequency
                        , SampleDataRate, SampleDataPhase);

                    // PlotY plots the 11 generated values as y data, and Draw renders the plot
                    // straight into the supplied bounds.
                    plot.PlotY(data);
                    plot.Draw(new ComponentDrawArgs(g, bounds));
                }
            }
        }

        private void DrawPreviewShape(Graphics g, Rectangle bounds)
        {
            Rectangle fillBounds = GetPreviewShapeBounds(bounds);

            Annotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(Annotation)) as Annotation;
            // The shape is always drawn as a rectangle, whatever the annotation's own shape type,
            // using the looked-up fill and line settings. The annotation may be null here and is
            // handed on as is.
            GraphicsUtility.DrawShapePreview(g, fillBounds, annotation, ShapeStyle.Rectangle,
                ShapeFillStyle, ShapeLineStyle, ShapeFillColor, ShapeLineColor);
        }

        private void DrawPreviewCaptionAndArrow(Graphics g, Rectangle bounds)
        {
            Rectangle fillBounds = GetPreviewShapeBounds(bounds);
            // The anchor is the lower-left corner of the preview shape. With bounds of (0, 0, 175,
            // 100), the shape is (58, 33, 58, 33), so the anchor is (58, 66).
            Point anchor = new Point(fillBounds.X, fillBounds.Bottom);
            Point arrowTip = new Point(anchor.X - PreviewArrowOffset, anchor.Y + PreviewArrowOffset);

            using (Pen arrowPen = new Pen(ArrowColor))
            {
                arrowPen.EndCap = LineCap.ArrowAnchor;
                // The line runs from arrowTip to anchor, and the ArrowAnchor end cap is drawn at
                // the end point. So the arrowhead sits on the shape's corner and arrowTip is the
                // tail, where the caption attaches.
                g.DrawLine(arrowPen, arrowTip, anchor);
            }

            using (Brush captionBackground = new SolidBrush(CaptionBackColor))
            using (Brush captionForeGround = new SolidBrush(CaptionForeColor))
            using (StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic))
            {
                Font font = CaptionFont;
                // The measured size decides where the caption box goes and how large it is. The
                // arrowTip Point is converted implicitly to the PointF origin argument of this
                // MeasureString overload.
                SizeF stringSize = g.MeasureString(PreviewCaption, font, arrowTip, stringFormat);

                // The caption box is placed so its top-right corner is at arrowTip. For example, a
                // 45-pixel-wide caption with arrowTip at (46, 78) starts at (1, 78). The cast
                // truncates any fractional width, so the start can shift by under a pixel.
                Point bgStart = new Point(arrowTip.X - (int)stringSize.Width, arrowTip.Y);
                // The background is filled before the text is drawn, so the text stays visible on
                // top of CaptionBackColor.
                g.FillRectangle(captionBackground, bgStart.X, bgStart.Y, stringSize.Width, stringSize.Height);
                g.DrawString(PreviewCaption, font, captionForeGround, bgStart, stringFormat);
            }
        }

        private static Rectangle GetPreviewShapeBounds(Rectangle bounds)
        {
            // Integer division takes the middle cell of a 3 by 3 split and drops any remainders.
            // For example, 175 by 100 gives a 58 by 33 rectangle at offset (58, 33) from the
            // bounds' top-left corner.
            int width = bounds.Width / 3;
            int height = bounds.Height / 3;

            Rectangle fillBounds = new Rectangle(bounds.Left + width, bounds.Top + height,
                width, height);
            return fillBounds;
        }

        #endregion
    }
}
