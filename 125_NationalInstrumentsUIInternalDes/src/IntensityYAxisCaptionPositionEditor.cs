using System.Drawing;
using System.Drawing.Design;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This is the UITypeEditor for the CaptionPosition Property of the
    /// IntensityYAxis.
    /// </summary>
    class IntensityYAxisCaptionPositionEditor : YAxisCaptionPositionEditor
    {
        #region YAxisCaptionPositionEditor overrides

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
                // The cast result is not checked; Instance must resolve to an IntensityYAxis.
                IntensityYAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(IntensityYAxis)) as IntensityYAxis;

                // The background behind the Y axis is the CaptionBackColor.
                Color baseColor = axis.CaptionBackColor;

                // If the property is ambient, use the owner's BackColor.
                // Note - we cannot use ShouldSerialize because the Y axis as a child of
                // the graph is never ambient.
                if ((axis.Owner != null) && (axis.Owner.BackColor == baseColor))
                {
                    // Equality with the graph's BackColor is taken to mean the value is inherited,
                    // so the graph's CaptionBackColor drives the preview.
                    baseColor = axis.Owner.CaptionBackColor;
                }
                // Without an owner the axis value is used as is.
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
                IntensityYAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(IntensityYAxis)) as IntensityYAxis;
                // No ambient substitution is done for the fore color.
                return axis.CaptionForeColor;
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
                IntensityYAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(IntensityYAxis)) as IntensityYAxis;
                // Returns the axis value even when it matches the graph's BackColor.
                return axis.CaptionBackColor;
            }
        }

        /// <summary>
        /// Draws a caption preview representing the Y axis with the caption
        /// back color visible behind the Y axis.
        /// </summary>
        /// <param name="graphics">The graphics to draw the preview.</param>
        /// <param name="bounds">The bounds for the preview.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            // Draw some color behind the icon.
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromIntensityAxis(Instance));
        }
        #endregion
    }
}
