using System.Drawing;
using System.Drawing.Design;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This is the UITypeEditor for the Position property of the 
    /// IntensityYAxis.
    /// </summary>
    class IntensityYAxisPositionEditor : YAxisPositionEditor
    {
        #region YAxisPositionEditor overrides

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
                // Instance must resolve to an IntensityYAxis; a null result throws when
                // CaptionBackColor is read.
                IntensityYAxis yAxis = DesignUtility.GetInstanceOfType(Instance, typeof(IntensityYAxis)) as IntensityYAxis;

                // The background behind the Y axis is the CaptionBackColor.
                Color baseColor = yAxis.CaptionBackColor;

                // If the property is ambient, use the owner's BackColor.
                // Note - we cannot use ShouldSerialize because the Y axis as a child of
                // the graph is never ambient.
                if ((yAxis.Owner != null) && (yAxis.Owner.BackColor == baseColor))
                {
                    // A caption back color equal to the graph's BackColor counts as inherited, so
                    // the graph's CaptionBackColor is used.
                    baseColor = yAxis.Owner.CaptionBackColor;
                }
                // With no owner, the axis's own color is returned.
                return baseColor;
            }
        }

        /// <summary>
        /// Draws a preview representing the Y axis.
        /// </summary>
        /// <param name="graphics">The graphics object to draw the preview on.</param>
        /// <param name="bounds">Defines the bounds in which to draw the preview.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            // Same background source as the caption position editor, keeping the two previews
            // consistent.
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromIntensityAxis(Instance));
        }
        #endregion
    }
}
