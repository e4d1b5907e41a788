using System.Drawing;
using System.Drawing.Design;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This is the UITypeEditor for the CaptionPosition property of the 
    /// IntensityXAxis.
    /// </summary>
    class IntensityXAxisCaptionPositionEditor : XAxisCaptionPositionEditor
    {
        #region XAxisCaptionPositionEditor overrides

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
                // The cast result is used without a null check, so Instance must resolve to an
                // IntensityXAxis or the getter throws.
                IntensityXAxis xAxis = DesignUtility.GetInstanceOfType(Instance, typeof(IntensityXAxis)) as IntensityXAxis;

                // The background behind the X axis is the CaptionBackColor.
                Color baseColor = xAxis.CaptionBackColor;

                // If the property is ambient, use the owner's BackColor.
                // Note - we cannot use ShouldSerialize because the X axis as a child of
                // the graph is never ambient.
                if ((xAxis.Owner != null) && (xAxis.Owner.BackColor == baseColor))
                {
                    // When the axis caption back color equals the graph's BackColor, it is treated
                    // as inherited, so the graph's own CaptionBackColor is used for the preview
                    // instead.
                    baseColor = xAxis.Owner.CaptionBackColor;
                }
                // Without an owner the axis's own CaptionBackColor is returned unchanged.
                return baseColor;
            }
        }

        /// <summary>
        /// Gets the ambient caption foreground color for the graph.
        /// </summary>
        /// <value>
        /// A System.Drawing.Color representing the caption foreground color for
        /// the graph.
        /// </value>
        protected override Color CaptionForeColor
        {
            get
            {
                IntensityXAxis xAxis = DesignUtility.GetInstanceOfType(Instance, typeof(IntensityXAxis)) as IntensityXAxis;
                // Read straight from the axis; no ambient substitution is applied to the fore
                // color.
                return xAxis.CaptionForeColor;
            }
        }

        /// <summary>
        /// Gets the ambient caption back color for the axis.
        /// </summary>
        /// <value>
        /// A System.Drawing.Color representing the caption back color for the
        /// axis.
        /// </value>
        protected override Color CaptionBackColor
        {
            get
            {
                IntensityXAxis xAxis = DesignUtility.GetInstanceOfType(Instance, typeof(IntensityXAxis)) as IntensityXAxis;
                // Unlike AmbientCaptionBackColor, this returns the axis value even when it matches
                // the graph's BackColor.
                return xAxis.CaptionBackColor;
            }
        }

        /// <summary>
        /// Draws a caption preview representing the X axis with the caption
        /// back color visible behind the X axis.
        /// </summary>
        /// <param name="graphics">The graphics to draw the preview.</param>
        /// <param name="bounds">The bounds for the preview.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            // The preview background comes from the intensity axis's resolved back color, so the
            // caption preview matches what sits behind the axis on the graph.
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromIntensityAxis(Instance));
        }
        #endregion
    }
}
