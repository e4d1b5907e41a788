/*
 * Extends the X axis position preview by drawing a small "Caption" label at the top, the bottom or
 * both edges of each item. The base editor then draws into whatever bounds are left. Caption
 * colors are read from the XAxis found from Instance and are virtual, so a derived editor such as
 * the digital one can supply its own.
 */
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class XAxisCaptionPositionEditor : XAxisPositionEditor
    {
		#region Private Data

        private const string CaptionText = "Caption";
        /// <summary>
        /// Em size in points, because the Font(FontFamily, float) constructor uses points by
        /// default.
        /// </summary>
        private const int CaptionFontEmSize = 5;

		#endregion

		protected override bool ShrinkRectangle
		{
			get { return false; }
		}

		protected virtual Color CaptionForeColor
		{
			get
			{
				XAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(XAxis)) as XAxis;
				return axis.CaptionForeColor;
			}
		}

		protected virtual Color CaptionBackColor
		{
			get
			{
				XAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(XAxis)) as XAxis;
				return axis.CaptionBackColor;
			}
		}

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
			XAxisPosition thisItem = (XAxisPosition) item;
            // Any other value draws no caption and passes the bounds to the base editor unchanged.
            switch(thisItem)
            {
                case XAxisPosition.Top:
                    using (Font captionFont = new Font (Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        // DrawCaption takes bounds by ref. Whatever it leaves there is what
                        // base.Draw receives below.
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Top, graphics, captionFont, CaptionForeColor, CaptionBackColor, ref bounds);
                    }
                    break;

                case XAxisPosition.Bottom:
                    using (Font captionFont = new Font (Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Bottom, graphics, captionFont, CaptionForeColor, CaptionBackColor, ref bounds);
                    }
                    break;

                case XAxisPosition.TopBottom:
                    using (Font captionFont = new Font (Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        // Keeps the original X and width for the bottom pass. For example, if the
                        // top caption leaves Y=10 and Height=20, the bottom pass draws into Y=8
                        // with Height=24, 2 pixels larger on each side.
                        Rectangle origBounds = bounds;
                        //first draw on the top
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Top, graphics, captionFont, CaptionForeColor, CaptionBackColor, ref bounds);
                        
                        //now set the draw bounds to the bottom, inflate so there's space between
                        bounds = new Rectangle(origBounds.X, bounds.Y - 2, origBounds.Width, bounds.Height + 4);

                        //draw on the bottom
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Bottom, graphics, captionFont, CaptionForeColor, CaptionBackColor, ref bounds);
                    }
                    break;
            }

            // Runs for every value, using the bounds as the caption drawing left them.
            base.Draw(graphics, bounds, item);
        }
    }
}
