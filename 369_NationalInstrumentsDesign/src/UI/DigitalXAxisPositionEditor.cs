using System.Drawing;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// An X Axis position editor for the DigitalXAxis.
    /// </summary>
    internal class DigitalXAxisPositionEditor : XAxisPositionEditor
    {
        /// <summary>
        /// Gets the background color used to draw the caption of the DigitalXAxis.
        /// If the owner's back color matches the caption back color, the owner's
        /// caption back color is used instead.
        /// </summary>
        protected override Color AmbientCaptionBackColor
        {
            get
            {
                // The cast can yield null, and the next line would then throw.
                DigitalXAxis digitalXAxis = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalXAxis)) as DigitalXAxis;

                Color backColor = digitalXAxis.CaptionBackColor;

                // When the caption back color equals the owner's back color the caption would
                // vanish, so the owner's caption back color is used instead.
                if (digitalXAxis.Owner != null && digitalXAxis.Owner.BackColor == backColor)
                {
                    backColor = digitalXAxis.Owner.CaptionBackColor;
                }
                return backColor;
            }
        }

        /// <summary>
        /// Draws the area that will eventually contain the drop-down items.
        /// </summary>
        /// <param name="graphics">The object to draw into.</param>
        /// <param name="bounds">The rectangle in which to draw the background.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingControlBackColor(
                graphics,
                bounds,
                GraphicsUtility.GetBackColorFromDigitalXAxis(Instance));
        }
    }
}
