using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// A type editor that displays a magnitude circle annotation in a drop-down.
    /// </summary>
    internal class MagnitudeCircleAnnotationEditor : AnnotationEditor
    {
        /// <summary>
        /// Gets the <see cref="NationalInstruments.UI.Annotation"/>'s circle line style.
        /// </summary>
        /// <value>The circle line style.</value>
        protected override LineStyle ShapeLineStyle
        {
            get
            {
                // The cast assumes the editor's Annotation is a MagnitudeCircleAnnotation; any
                // other annotation type throws InvalidCastException here.
                LineStyle lineStyle = ((MagnitudeCircleAnnotation)Annotation).CircleLineStyle;
                return lineStyle;
            }
        }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.UI.Annotation"/>'s circle line color.
        /// </summary>
        /// <value>The circle line color.</value>
        protected override Color ShapeLineColor
        {
            get
            {
                Color color = ((MagnitudeCircleAnnotation)Annotation).CircleLineColor;
                return color;
            }
        }

        /// <summary>
        /// Draws a preview of the middle of the annotation.
        /// </summary>
        /// <param name="graphics">The graphics to draw into.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="annotation">The annotation.</param>
        protected override void DrawAnnotationPreview(Graphics graphics, Rectangle bounds, Annotation annotation)
        {
            MagnitudeCircleAnnotation magnitudeCircleAnnotation = annotation as MagnitudeCircleAnnotation;
            if (magnitudeCircleAnnotation != null)
            {
                // The pen is always one unit wide, whatever the annotation's real width, so the
                // circle stays visible inside the small preview bounds.
                using (Pen pen = ShapeLineStyle.CreatePen(this, new LineStyleDrawArgs(ShapeLineColor, 1f)))
                {
                    // The path is created and disposed but never drawn into; only the ellipse call
                    // renders anything.
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        // The ellipse fills the whole preview rectangle, so non-square bounds draw
                        // an oval rather than a circle.
                        graphics.DrawEllipse(pen, bounds);
                    }
                }
            }
        }
    }
}
