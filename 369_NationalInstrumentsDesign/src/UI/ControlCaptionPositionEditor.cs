using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// UITypeEditor used to edit the CaptionPosition enumeration on a Control. ControlCaptionPositionEditor dervies
    /// from the CaptionPositionEditor class, with specific overrides to account for differences in 
    /// how captions are drawn on a Control.
    /// </summary>
    internal class ControlCaptionPositionEditor : CaptionPositionEditor
    {

        /// <summary>
        /// Handles actually drawing the background of the dropdown.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="bounds"></param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
			// Only the background source changes; caption drawing and preview come unchanged from
			// CaptionPositionEditor.
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromControl(this.Instance));
        }
    }
}
