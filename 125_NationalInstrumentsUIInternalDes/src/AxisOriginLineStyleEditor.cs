/*
 * Line style picker for an axis origin line that draws in the axis's OriginLineColor, or in the
 * base line color when no Axis is found.
 */
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class AxisOriginLineStyleEditor : LineStyleEditor
	{
		protected override Color LineColor
		{
			get
			{
				Color lineColor = base.LineColor;
				
				Axis axis = DesignUtility.GetInstanceOfType(Instance, typeof(Axis)) as Axis;
                if ((axis != null))
                    lineColor = axis.OriginLineColor;
				
				return lineColor;
			}
		}
	}
}
