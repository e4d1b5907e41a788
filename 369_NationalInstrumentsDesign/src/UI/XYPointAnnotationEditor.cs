/*
 * Previews an XY point annotation. ShapeFillColor reads the fill color from the edited annotation.
 * DrawAnnotationPreview draws the Cross point style into a square bitmap sized to the shorter side
 * of the bounds, then copies that bitmap to the top-left corner of the bounds. Annotations of any
 * other type draw nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Resources;
using NationalInstruments.UI;
using MTF = NationalInstruments.Restricted.GraphicsInternal;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
	class XYPointAnnotationEditor : AnnotationEditor
	{
        protected override Color ShapeFillColor
        {
            get
            {
                var color = ((XYPointAnnotation)Annotation).ShapeFillColor;
                return color;
            }
        }

		protected override void DrawAnnotationPreview(Graphics g, Rectangle bounds, Annotation annotation)
		{
			XYPointAnnotation pt = annotation as XYPointAnnotation;
			if (pt != null)
			{
				// For example, bounds 40 wide by 20 high give a 20 by 20 image.
				int length = Math.Min(bounds.Width, bounds.Height);
				using (Image image = MTF.CreateBitmap(length, length))
				{
					using (Graphics imageGraphics = Graphics.FromImage(image))
					{
						//draw an unfilled shape preview
						PointStyle.Cross.Draw(pt, new PointStyleDrawArgs(imageGraphics, ShapeFillColor, new Size(length, length)));

						//draw constructed image
						MTF.DrawImage(g, image, bounds.X, bounds.Y);
					}
				}
			}
		}
	}
}
