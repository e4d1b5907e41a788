/*
 * Supplies the caption position editor for digital x axes. Caption colors come from the edited
 * axis, and the background uses the back color that GraphicsUtility finds for the axis from
 * Instance. AmbientCaptionBackColor uses the axis caption back color unless it equals the owner's
 * BackColor, and in that case uses the owner's CaptionBackColor.
 */
using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class DigitalXAxisCaptionPositionEditor : XAxisCaptionPositionEditor
	{
        protected override Color AmbientCaptionBackColor
        {
            get
            {
                DigitalXAxis axis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(DigitalXAxis)) as DigitalXAxis;
                // If the axis caption back color and its owner's BackColor are the same gray, the
                // owner's caption back color is returned; with no owner the axis color stands.
                // Each getter here assumes Instance resolves to a DigitalXAxis, since the result
                // is used directly.
                Color ambientColor = axis.CaptionBackColor;
                if (axis.Owner != null && axis.Owner.BackColor == ambientColor)
                {
                    ambientColor = axis.Owner.CaptionBackColor;
                }
                return ambientColor;
            }
        }

        protected override Color CaptionForeColor
        {
			get
			{
                DigitalXAxis axis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(DigitalXAxis)) as DigitalXAxis;
                return axis.CaptionForeColor;
			}
		}

        protected override Color CaptionBackColor
		{
			get
			{
                DigitalXAxis axis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(DigitalXAxis)) as DigitalXAxis;
                return axis.CaptionBackColor;
			}
		}

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromDigitalXAxis(Instance));
        }
    }
}
