/*
 * Previews a magnitude circle annotation as an ellipse filling the preview bounds. The ellipse is
 * stroked with the annotation's circle line style and color at a width of 1.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class MagnitudeCircleAnnotationEditor : AnnotationEditor
    {
        protected override LineStyle ShapeLineStyle
        {
            get
            {
                // The explicit cast throws InvalidCastException when Annotation is not a
                // MagnitudeCircleAnnotation.
                LineStyle lineStyle = ((MagnitudeCircleAnnotation)this.Annotation).CircleLineStyle;
                return lineStyle;
            }
        }
        protected override Color ShapeLineColor
        {
            get
            {
                Color lineColor = ((MagnitudeCircleAnnotation)this.Annotation).CircleLineColor;
                return lineColor;
            }
        }

        protected override void DrawAnnotationPreview(Graphics graphics, Rectangle bounds, UI.Annotation annotation)
        {
            MagnitudeCircleAnnotation magnitudeCircleAnnotation = annotation as MagnitudeCircleAnnotation;
            if (magnitudeCircleAnnotation != null)
            {
                // Style and color are read from this editor's Annotation, while the annotation
                // parameter only decides whether anything is drawn.
                using (Pen linePen = ShapeLineStyle.CreatePen(this, new LineStyleDrawArgs(ShapeLineColor, 1f)))
                using (GraphicsPath path = new GraphicsPath())
                {
                    graphics.DrawEllipse(linePen, bounds);
                }
            }
        }
    }
}
