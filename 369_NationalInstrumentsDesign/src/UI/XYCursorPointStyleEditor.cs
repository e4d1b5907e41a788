using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Point style editor for cursors.  Derives from PointStyleEditor.
    /// </summary>
    internal class XYCursorPointStyleEditor: PointStyleEditor
    {
        /// <summary>
        /// Gets the PointColor for this object.  Overridden to display the cursor's color in the preview.
        /// </summary>
        protected override Color PointColor
        {
            get
            {
                // Starts from the base color so the preview keeps the default whenever the edited
                // instance does not resolve to an XYCursor.
                Color result = base.PointColor;
                // GetInstanceOfType is used rather than a direct cast, so a cursor reachable from
                // the edited instance is also found.
                XYCursor xyCursor = DesignUtility.GetInstanceOfType(this.Instance, typeof(XYCursor)) as XYCursor;
                if (xyCursor != null)
                    result = xyCursor.Color;
                return result;
            }
        }

        /// <summary>
        /// Draws the background for the PointStyle preview image control.  Overridden to use the plot area color.
        /// </summary>
        /// <param name="graphics">The graphics object to draw on.</param>
        /// <param name="bounds">The rectangle region where the background should be drawn.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            // The background follows the owning graph's plot area, so the point is previewed
            // against the color it will be drawn on.
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(this.Instance));
        }
	}
}
