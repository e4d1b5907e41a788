/*
 * Draws each XAxisPosition entry as a small "Caption" sample at the top, the bottom, or both, in
 * the edited axis's caption colors. Base drawing then uses whatever rectangle the caption drawing
 * leaves. ShrinkRectangle returns false for this editor.
 */
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design
{
    internal class XAxisCaptionPositionEditor : XAxisPositionEditor
    {
        private const string CaptionText = "Caption";
        private const int CaptionFontEmSize = 5;

        protected override bool ShrinkRectangle
        {
            get { return false; }
        }

        /// <summary>
        /// Looks up the XAxis behind Instance on every access, so the preview always shows the
        /// axis's current colors.
        /// </summary>
        protected virtual Color CaptionForeColor
        {
            get
            {
                XAxis xAxis = DesignUtility.GetInstanceOfType(Instance, typeof(XAxis)) as XAxis;
                return xAxis.CaptionForeColor;
            }
        }

        protected virtual Color CaptionBackColor
        {
            get
            {
                XAxis xAxis = DesignUtility.GetInstanceOfType(Instance, typeof(XAxis)) as XAxis;
                return xAxis.CaptionBackColor;
            }
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            XAxisPosition xAxisPosition = (XAxisPosition)item;

            switch (xAxisPosition)
            {
                case XAxisPosition.Top:
                {
                    // Uses a font of size 5 in the default control font family, disposed once the
                    // caption is drawn.
                    using (Font font = new Font(Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        // DrawCaption takes bounds by ref and may change it, so base.Draw below
                        // receives the rectangle that DrawCaption leaves.
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Top, graphics, font, CaptionForeColor, CaptionBackColor, ref bounds);
                    }
                    break;
                }
                case XAxisPosition.Bottom:
                {
                    using (Font font = new Font(Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Bottom, graphics, font, CaptionForeColor, CaptionBackColor, ref bounds);
                    }
                    break;
                }
                case XAxisPosition.TopBottom:
                {
                    using (Font font = new Font(Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        Rectangle originalBounds = bounds;

                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Top, graphics, font, CaptionForeColor, CaptionBackColor, ref bounds);
                        // Restores the original X and width, then moves the top up 2 and adds 4 to
                        // the height. For example, Y = 10 and height 20 become Y = 8 and height 24
                        // before the bottom caption is drawn.
                        bounds = new Rectangle(originalBounds.X, bounds.Y - 2, originalBounds.Width, bounds.Height + 4);
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Bottom, graphics, font, CaptionForeColor, CaptionBackColor, ref bounds);
                    }
                    break;
                }
                // Any other position draws no caption, and base.Draw gets the bounds unchanged.
                default:
                    break;
            }

            base.Draw(graphics, bounds, item);
        }
    }
}
