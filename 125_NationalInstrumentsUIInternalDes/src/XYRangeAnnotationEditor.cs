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
    /// Class to support XYRangeAnnotationEditor editor.
    /// </summary>
    internal class XYRangeAnnotationEditor : AnnotationEditor
    {
        /// <summary>
        /// Gets the color used as the background color for the range icon.
        /// </summary>
        protected override System.Drawing.Color ShapeFillColor
        {
            get
            {
                // The range annotation's Range* properties stand in for the shape properties the
                // base editor expects; the cast throws on any other annotation type.
                return ((XYRangeAnnotation)this.Annotation).RangeFillColor;
            }
        }

        /// <summary>
        /// Gets the style of line used to stroke the range icon.
        /// </summary>
        protected override LineStyle ShapeLineStyle
        {
            get
            {
                return ((XYRangeAnnotation)this.Annotation).RangeLineStyle;
            }
        }

        /// <summary>
        /// Gets the style used to fill the range icon.
        /// </summary>
        protected override FillStyle ShapeFillStyle
        {
            get
            {
                return ((XYRangeAnnotation)this.Annotation).RangeFillStyle;
            }
        }

        /// <summary>
        /// Gets the color used to stroke the range icon.
        /// </summary>
        protected override System.Drawing.Color ShapeLineColor
        {
            get
            {
                return ((XYRangeAnnotation)this.Annotation).RangeLineColor;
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
			// Non-range annotations draw nothing in the preview.
			XYRangeAnnotation rangeAnnotation = annotation as XYRangeAnnotation;

			if (rangeAnnotation != null)
			{
				// A range is always previewed as a rectangle, filled and stroked with the range's
				// own styles and colors.
				GraphicsUtility.DrawShapePreview(g, bounds, rangeAnnotation, NationalInstruments.UI.ShapeStyle.Rectangle,                    
					this.ShapeFillStyle, this.ShapeLineStyle, ShapeFillColor, ShapeLineColor);
			}
		}
    }
}
