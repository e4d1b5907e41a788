/*
 * Draws arrow style previews for a drop-down picker. Each cell gets a filled background first. The
 * arrow is then drawn in a fixed 10-pixel box centred in the cell. Colors come from the virtual
 * BackColor and ForeColor, so subclasses can match their control.
 */
using System.Drawing;
using System.ComponentModel;

using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class ArrowStyleEditor : PreviewDropDownEditor 
	{	
		/// <summary>
		/// Background and arrow colors default to black and white; override both to draw on a
		/// control's own colors.
		/// </summary>
		protected virtual Color BackColor
		{
			get { return DefaultBackColor; }
		}
		
		protected virtual Color ForeColor
		{
			get { return DefaultForeColor; }
		}

        protected override int EditorWidth
        {
            get { return 150; }
        }

        protected override int ItemHeight
        {
            get { return 24; }
        }

		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(ArrowStyle)); }
		}

        private const int PreviewPadding = 2;
        private const int PreviewSize = 10;
        
        private static readonly Color DefaultBackColor = Color.Black;
        private static readonly Color DefaultForeColor = Color.White;

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            using (Brush b = new SolidBrush(BackColor))
                graphics.FillRectangle(b, bounds);
        }

        protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
        {
            // Preview cells lose 2 pixels on each side before being squared, so the arrow never
            // touches the cell edge.
            bounds.Inflate(-PreviewPadding, -PreviewPadding);

            bounds = GraphicsUtility.GetSquareBoundsFromRectangle(bounds);
            Draw(graphics, bounds, item);
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            ArrowStyle arrowStyle = item as ArrowStyle;

            if (arrowStyle != null)
            {
                // Centres a 10-by-10 box: for a 20-by-20 cell at (2, 2), the box starts at (2 + 5,
                // 2 + 5). Items that are not an ArrowStyle draw nothing.
                bounds = new Rectangle(
                        bounds.Left + (bounds.Width - PreviewSize) / 2,
                        bounds.Top + (bounds.Height - PreviewSize) / 2,
                        PreviewSize,
                        PreviewSize);

                // The arrow is anchored at the box's left edge, halfway down.
                Point points = new Point(bounds.Left, bounds.Top + bounds.Height / 2);
                Size size = new Size(bounds.Width, bounds.Height);
                arrowStyle.Draw(Instance, new ArrowStyleDrawArgs(graphics, ForeColor, size, (PointF)points, 1), 180);
            }
        }
    }
}
