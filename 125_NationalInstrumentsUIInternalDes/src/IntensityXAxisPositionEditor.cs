using System.Drawing;
using System.Drawing.Design;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This is the UITypeEditor for the Position property of the 
    /// IntensityXAxis.
    /// </summary>
    class IntensityXAxisPositionEditor : XAxisPositionEditor
    {

        #region XAxisPositionEditor overrides

        /// <summary>
        /// Gets the ambient caption back color for the graph.
        /// </summary>
        /// <value>
        /// A System.Drawing.Color representing the caption back color for the
        /// graph.
        /// </value>
        protected override Color AmbientCaptionBackColor
        {
            get
            {
                // Assumes Instance resolves to an IntensityXAxis; a null result throws on the next
                // line.
                IntensityXAxis xAxis = DesignUtility.GetInstanceOfType(Instance, typeof(IntensityXAxis)) as IntensityXAxis;

                // The background behind the X axis is the CaptionBackColor.
                Color baseColor = xAxis.CaptionBackColor;

                // If the property is ambient, use the owner's BackColor.
                // Note - we cannot use ShouldSerialize because the X axis as a child of
                // the graph is never ambient.
                if ((xAxis.Owner != null) && (xAxis.Owner.BackColor == baseColor))
                {
                    // A caption back color equal to the graph's BackColor counts as inherited, so
                    // the graph's CaptionBackColor is shown instead.
                    baseColor = xAxis.Owner.CaptionBackColor;
                }
                // With no owner, the axis's own CaptionBackColor is returned.
                return baseColor;
            }
        }


        /// <summary>
        /// Draws a preview representing the X axis with the caption
        /// back color visible behind the X axis.
        /// </summary>
        /// <param name="graphics">The graphics to draw the preview.</param>
        /// <param name="bounds">The bounds for the preview.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            // Uses the same background source as the caption position editor so both previews look
            // alike.
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromIntensityAxis(Instance));
        }
        #endregion
    }
}
