/*
 * Drop-down editor that previews Border values on the system control color, without the usual item
 * preview border. Each border is drawn into an offscreen bitmap the size of the target bounds,
 * which is then copied onto the target.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;

using NationalInstruments;
using NationalInstruments.Internal.Design;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
	internal class BorderEditor : PreviewDropDownEditor
	{
		protected override int ItemHeight
		{
			get { return 24; }
		}

        protected override int EditorWidth
        {
            get { return 150; }
        }
        
		protected override bool ShowItemPreviewBorder
		{
			get { return false; }
		}

		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(Border)); }
		}

		protected virtual Color BackColor
		{
            get { return SystemColors.Control; }
		}
		
		protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
		{
            // Preview cells shrink by one pixel per side: a 20-by-20 cell at (0, 0) becomes 18 by
            // 18 at (1, 1).
            Rectangle boundsFilled = Rectangle.Inflate(bounds, -1, -1);

            Draw(graphics, boundsFilled, item);
		}
		
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsInternal.DrawBackgroundWithClipping(new ComponentDrawArgsInternal(graphics, bounds), BackColor);
		}
		
		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			Border border = item as Border;
			
			if (border != null)
			{
				using (Image bitmap = GraphicsInternal.CreateBitmap(bounds.Width, bounds.Height))
				using (Graphics memGraphics = Graphics.FromImage(bitmap))
				{
					// The bitmap's visible clip bounds give a rectangle at the origin with the
					// bitmap's size, so the border is drawn relative to the bitmap, not the cell.
					border.Draw(Instance, new BorderDrawArgs(memGraphics, Rectangle.Round(memGraphics.VisibleClipBounds)));
					
					graphics.DrawImage(bitmap, bounds.Location);
                    GraphicsInternal.DrawImage(graphics, bitmap, bounds.Location);
				}
			}
		}
	}
}
