/*
 * Supplies the position editor for digital x axes. Its ambient caption back color is the axis
 * caption back color, except that the owner's CaptionBackColor is used when the owner's BackColor
 * equals it. DrawBackground paints the back color that GraphicsUtility finds for the axis from
 * Instance.
 */
using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class DigitalXAxisPositionEditor : XAxisPositionEditor 
	{
        protected override Color AmbientCaptionBackColor
		{
			get
			{
				DigitalXAxis axis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(DigitalXAxis)) as DigitalXAxis;
                Color ambientColor = axis.CaptionBackColor;
                // The swap needs both conditions, an owner and a matching BackColor; otherwise the
                // axis color is returned unchanged.
                if (axis.Owner != null && axis.Owner.BackColor == ambientColor)
				{
                    ambientColor = axis.Owner.CaptionBackColor;
				}
				return ambientColor;
			}
		}

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromDigitalXAxis(Instance));
        }
    }
}
