using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing;

using NationalInstruments.Design;
using NationalInstruments.UI;
using NationalInstruments.Restricted;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Class to support XYPointAnnotation editor.
    /// </summary>
    internal class XYPointAnnotationEditor : AnnotationEditor 
    {
        /// <summary>
        /// Gets the color used as the background color for the shape the plot icon represents.
        /// </summary>
        protected override System.Drawing.Color ShapeFillColor
        {
            get
            {
                // The cast assumes the edited annotation is an XYPointAnnotation; any other
                // annotation type throws here.
                return ((XYPointAnnotation)this.Annotation).ShapeFillColor;
            }
        }

        /// <summary>
        /// Draws the annotation onto a box-shaped preview of the specified bounds.
        /// </summary>
        /// <param name="g">The graphics context to draw the preview on.</param>
        /// <param name="bounds">The bounds of the preview.</param>
        /// <param name="annotation">The annotation to draw in the preview.</param>
        protected override void DrawAnnotationPreview(Graphics g, Rectangle bounds, Annotation annotation)
        {
            // Any annotation that is not a point annotation draws nothing, leaving the preview
            // empty.
            XYPointAnnotation pointAnnotation = annotation as XYPointAnnotation;
            if (pointAnnotation != null)
            {
                // The shape is drawn into a square bitmap sized to the shorter side, e.g. bounds
                // 40x24 give a 24x24 image.
                int dim = Math.Min(bounds.Width, bounds.Height);
                using (Image shapeImage = NationalInstruments.Restricted.GraphicsInternal.CreateBitmap(dim, dim))
                using (Graphics context = Graphics.FromImage(shapeImage))
                {
                    // we want to draw our own line, so we draw a cross on our own
                    PointStyle.Cross.Draw(pointAnnotation, new PointStyleDrawArgs(context, this.ShapeFillColor, new Size(dim, dim)));

                    // The image is drawn at the top-left of the bounds, so on a wide preview the
                    // unused width stays to the right.
                    GraphicsInternal.DrawImage(g, shapeImage, bounds.X, bounds.Y);
                }
            }
        }
    }
}
