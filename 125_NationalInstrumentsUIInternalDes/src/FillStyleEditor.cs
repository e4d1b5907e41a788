/*
 * Draws the preview for each FillStyle in a drop-down property editor, supplying the fixed item
 * height, editor width and type converter that the shared base editor works with. The None style
 * is shown as a plain fill in BackColor, since it has no pattern to show. Every other style is
 * painted with ForeColor and a background derived from that color. Subclasses can override both
 * colors.
 */
using NationalInstruments.Internal.Design;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.Restricted;
using System.Drawing;

namespace NationalInstruments.UI.Internal.Design
{
	internal class FillStyleEditor : PreviewDropDownEditor
	{
		protected override int ItemHeight
		{
			get { return 24; }
		}

		protected override int EditorWidth
		{
			get { return 150; }
		}

		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(FillStyle)); }
		}

        static readonly Color DefaultForeColor = Color.Firebrick;
        static readonly Color DefaultBackColor = Color.Black;

        /// <summary>
        /// The ForeColor to use when drawing fillstyles
        /// </summary>
        protected virtual Color ForeColor
        {
            get { return DefaultForeColor; }
        }

        /// <summary>
        /// The BackColor to use when drawn fillstyles
        /// </summary>
        protected virtual Color BackColor
        {
            get { return DefaultBackColor; }
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            FillStyle fillStyle = item as FillStyle;
            if (fillStyle != null)
            {
                // None is drawn as a solid block of BackColor rather than through its own brush.
                if (fillStyle == FillStyle.None)
                {
                    using (Brush brush = new SolidBrush(BackColor))
                    {
                        graphics.FillRectangle(brush, bounds);
                    }
                }
                else
                {
                    // The pattern's second color comes from ForeColor, not from BackColor, which
                    // serves only the None case.
                    using (Brush brush = fillStyle.CreateBrush(Instance, new FillStyleDrawArgs(bounds, ForeColor, GraphicsInternal.GetFillStyleBackColor(ForeColor))))
                    {
                        graphics.FillRectangle(brush, bounds);
                    }
                }
            }
        }
    }
}
