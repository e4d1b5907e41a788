using System.Collections;
using System.Drawing;
using NationalInstruments.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Provides an IList of appropriate axis captions to be used by the drop-down editor.
    /// </summary>
    internal class YAxisCaptionPositionEditor : YAxisPositionEditor
    {
        /// <summary>
        /// Fixed sample text drawn as the caption in every preview item.
        /// </summary>
        private const string CaptionText = "Caption";
        /// <summary>
        /// A small font size so the caption fits within the preview item height.
        /// </summary>
        private const int CaptionFontEmSize = 6;

        #region Overrides

        /// <summary>
        /// Keeps the full item bounds so the caption and axis share the space without the extra
        /// padding inset.
        /// </summary>
        protected override bool ShrinkRectangle
        {
            get { return false; }
        }

        #endregion

        #region Protected methods
        
        /// <summary>
        /// Gets the color used for caption text.
        /// </summary>
        protected virtual Color CaptionForeColor
        {
            get 
            {
                // Assumes the instance resolves to a YAxis; otherwise yaxis is null and reading
                // the color throws.
                YAxis yaxis = DesignUtility.GetInstanceOfType(Instance, typeof(YAxis)) as YAxis;
                return yaxis.CaptionForeColor; 
            }
        }

        /// <summary>
        /// Gets the color used for caption background.
        /// </summary>
        protected virtual Color CaptionBackColor
        {
            get
            {
                YAxis yaxis = DesignUtility.GetInstanceOfType(Instance, typeof(YAxis)) as YAxis;
                return yaxis.CaptionBackColor;
            }
        }
        #endregion

        #region Base class override methods

        /// <summary>
        /// Draws a single item in the drop down list.
        /// </summary>
        /// <param name="graphics">Graphics object to draw the item.</param>
        /// <param name="bounds">Bounding rectangle in which to draw the item.</param>
        /// <param name="item">Current item to draw.</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // Draw the caption for the corresponding item.
            YAxisPosition position = (YAxisPosition)item;
            // Each case draws the caption first; DrawCaption updates bounds through ref, so the
            // later axis drawing uses the space the caption leaves.
            switch (position)
            {
                // A left axis shows its caption at the left of the preview.
                case YAxisPosition.Left:
                    // Draw the axis label if necessary.
                    using (Font captionFont = new Font(System.Windows.Forms.Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        // Draw the axis label if applicable.
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Left, graphics, 
                            captionFont, CaptionForeColor, CaptionBackColor, ref bounds);
                    }
                    break;
                // A right axis shows its caption at the right of the preview.
                case YAxisPosition.Right:
                    // Draw the axis label if necessary.
                    using (Font captionFont = new Font(System.Windows.Forms.Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        // Draw the axis label if applicable.
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Right, 
                            graphics, captionFont, CaptionForeColor, CaptionBackColor, ref bounds);
                    }
                    break;
                case YAxisPosition.LeftRight:
                    using (Font captionFont = new Font(System.Windows.Forms.Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        // The original bounds are saved because the first caption call changes
                        // bounds.
                        Rectangle oldBounds = bounds;
                        // Draw the axis label if applicable.
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Left, graphics,
                            captionFont, CaptionForeColor, CaptionBackColor, ref bounds);

                        // draw caption again to keep a space between captions
                        bounds = new Rectangle(bounds.X - Padding, oldBounds.Y, bounds.Width + (2 * Padding), oldBounds.Height);
                        // The second caption starts from bounds widened by Padding on each side,
                        // at the saved top and height, so the two captions stay apart; e.g. X 10,
                        // width 50 with Padding 2 becomes X 8, width 54.
                        GraphicsUtility.DrawCaption(CaptionText, CaptionPosition.Right, graphics,
                            captionFont, CaptionForeColor, CaptionBackColor, ref bounds);
                    }
                    break;
            }

            // The base class then draws the plot and axis inside whatever bounds the captions
            // left.
            base.Draw(graphics, bounds, item);
        }
        #endregion
    }
}
