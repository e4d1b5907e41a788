using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using DrawingSize = System.Drawing.Size;


namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides the onscreen display of the input property.  This object
    /// is an extension to the drop downed UI.  
    /// </summary>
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
            // The border being previewed is the item itself, so no extra frame is drawn around it.
            get { return false; }
        }

        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get { return System.ComponentModel.TypeDescriptor.GetConverter(typeof(Border)); }
        }

        /// <summary>
        /// Virtual so subclasses can show previews on another background than the system control
        /// color.
        /// </summary>
        protected virtual Color BackColor
        {
            get
            {
                return SystemColors.Control;
            }
        }
        
        /// <summary>
        /// Draws the border style preview.
        /// </summary>
        /// <param name="graphics"><see cref="Graphics"/> object.</param>
        /// <param name="bounds"><see cref="Rectangle"/> with the desired size.</param>
        /// <param name="item">boxed value of the preview to draw, type should be <see cref="Border"/> for BorderEditor</param>
        protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
        {
            // Shrinking by one pixel per side keeps the border inside the cell; a 150 by 24 cell
            // becomes 148 by 22 starting one pixel in.
            Rectangle previewBoundsFixedZoom = System.Drawing.Rectangle.Inflate(bounds, -1, -1);
            Draw(graphics, previewBoundsFixedZoom, item);
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsInternal.DrawBackgroundWithClipping(new ComponentDrawArgsInternal(graphics, bounds), BackColor);            
        }

        /// <summary>
        /// Draws the preview of the Border style.
        /// </summary>
        /// <param name="graphics"><see cref="Graphics"/> object.</param>
        /// <param name="bounds"><see cref="Rectangle"/> with the desired size.</param>
        /// <param name="item">boxed value of the preview to draw, type should be <see cref="Border"/> for BorderEditor</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            Border border = item as Border;
            if (border != null)
            {
                // The border is drawn offscreen into a bitmap the size of the bounds, then copied
                // out at bounds.Location.
                using (Image bitmap = GraphicsInternal.CreateBitmap(bounds.Width, bounds.Height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        // The border is drawn at the bitmap's own origin, not at bounds, because
                        // the bitmap starts at zero.
                        border.Draw(Instance, new BorderDrawArgs(g, Rectangle.Round(g.VisibleClipBounds)));
                        graphics.DrawImage(bitmap, bounds.Location);
                        GraphicsInternal.DrawImage(graphics, bitmap, bounds.Location);
                    }
                }
            }
        }
    }
}
