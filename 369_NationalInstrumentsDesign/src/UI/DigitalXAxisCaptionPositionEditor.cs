/*
 * Adapts the caption-position preview to digital X axes. The caption colors are read from the
 * DigitalXAxis found from Instance, and the background uses a control back color taken from that
 * axis instead of a plot area color.
 */
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
	internal class DigitalXAxisCaptionPositionEditor : XAxisCaptionPositionEditor
	{
		#region UI

		/// <summary>
		/// Differs from CaptionBackColor only when the axis's caption back color equals its owner's
		/// BackColor. In that case the owner's caption back color is returned.
		/// </summary>
		protected override Color AmbientCaptionBackColor
		{
			get
			{
				DigitalXAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalXAxis)) as DigitalXAxis;
				Color color = axis.CaptionBackColor;

				// if the caption back color of the digital axis is 'inherit' from the graph, then we should
				// try to use the graph's caption back color.
				if (axis.Owner != null && axis.Owner.BackColor == color)
				{
					color = axis.Owner.CaptionBackColor;
				}
				return color;
			}
		}

		protected override Color CaptionForeColor
		{
			get
			{
				DigitalXAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalXAxis)) as DigitalXAxis;
				return axis.CaptionForeColor;
			}
		}

		protected override Color CaptionBackColor
		{
			get
			{
				DigitalXAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(DigitalXAxis)) as DigitalXAxis;
				return axis.CaptionBackColor;
			}
		}

		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			// Uses the control back color path, not the plot-area path that the base graph editors
			// use.
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromDigitalXAxis(Instance));
		}

		#endregion
	}
}
