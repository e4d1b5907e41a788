using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.Common;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// A Y Axis position editor for the CaptionPosition.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable",Justification="Per StyleCop attribute spec")]
    internal class YAxisCaptionPositionEditor : YAxisPositionEditor
	{
        private const string CaptionText = "Caption";
        private const int CaptionFontEmSize = 6;

        /// <summary>
        /// Controls the amount of space required to show the preview
        /// </summary>
        protected override bool ShrinkRectangle
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the foreground color of the caption text from the Y Axis being edited.
        /// </summary>
        protected virtual Color CaptionForeColor
        {
            get
            {
                // The cast can yield null if no YAxis is found, and the next line would then
                // throw.
                YAxis yAxis = DesignUtility.GetInstanceOfType(Instance, typeof(YAxis)) as YAxis;
                return yAxis.CaptionForeColor;
            }
        }

        /// <summary>
        /// Gets the background color of the caption from the Y Axis being edited.
        /// </summary>
        protected virtual Color CaptionBackColor
        {
            get
            {
                YAxis yAxis = DesignUtility.GetInstanceOfType(Instance, typeof(YAxis)) as YAxis;
                return yAxis.CaptionBackColor;
            }
        }       

        /// <summary>
        /// Draws a value in the drop down list.
        /// </summary>
        /// <param name="graphics">The Graphics object to draw into.</param>
        /// <param name="bounds">The rectangle in which to draw the value.</param>
        /// <param name="item">The item to draw in the rectangle.  This is really the
        /// situation where we want to draw a string in it's normal form, but in
        /// reality it's an enum.</param>
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // A direct cast is used, so an item that is not a YAxisPosition throws instead of
            // being skipped.
            YAxisPosition yAxisPosition = (YAxisPosition)item;
            
            switch (yAxisPosition)
            {
                case YAxisPosition.Left:
                {
                    // A new 6 em font is made for each item and disposed right after drawing, so
                    // no font is kept between paints.
                    using (Font captionFont = new Font(Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        GraphicsUtility.DrawCaption(
                            CaptionText,
                            CaptionPosition.Left,
                            graphics,
                            captionFont,
                            CaptionForeColor,
                            CaptionBackColor,
                            ref bounds);
                    }
                }
                break;
                case YAxisPosition.Right:
                {
                    using (Font captionFont = new Font(Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        GraphicsUtility.DrawCaption(
                            CaptionText,
                            CaptionPosition.Right,
                            graphics,
                            captionFont,
                            CaptionForeColor,
                            CaptionBackColor,
                            ref bounds);
                    }
                }
                break;
                case YAxisPosition.LeftRight:
                {
                    using (Font captionFont = new Font(Control.DefaultFont.FontFamily, CaptionFontEmSize))
                    {
                        //Take a copy of the original bounds so that we can show caption at the
                        //Right edge of the editor. Without this copy, we don't see the Right edge caption.
                        Rectangle copyOfBounds = bounds;
                    
                        GraphicsUtility.DrawCaption(
                            CaptionText,
                            CaptionPosition.Left,
                            graphics,
                            captionFont,
                            CaptionForeColor,
                            CaptionBackColor,
                            ref bounds);

                        // This widens the remaining area by 2 pixels on each side and restores the
                        // original top and height, so the right caption lines up with the left
                        // one.
                        bounds = new Rectangle(
                            bounds.X - 2,
                            copyOfBounds.Y,
                            bounds.Width + 4,
                            copyOfBounds.Height);
                        
                        GraphicsUtility.DrawCaption(
                            CaptionText,
                            CaptionPosition.Right,
                            graphics,
                            captionFont,
                            CaptionForeColor,
                            CaptionBackColor,
                            ref bounds);
                    }
                }
                break;
            } 
            
            // The base class draws the rest using bounds as the caption calls left them, so only
            // the space the captions did not take is passed on.
            base.Draw(graphics, bounds, item);
        }
    }
}
