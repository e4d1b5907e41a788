/*
 * Scale type picker for axes, drawn on the axis's control back color with label and tick colors
 * taken from the axis's major and minor divisions. Each color getter returns Color.Empty when the
 * instance is not an Axis.
 */
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class AxisScaleTypeEditor : ScaleTypeEditor
	{
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromAxis(Instance));
		}
		
		protected override Color GetLabelForeColor(object instance)
		{
			Axis axis = instance as Axis;

		    Color labelForeColor = Color.Empty;

            if (axis != null)
				labelForeColor = ((ScaleLabeledDivisions)axis.MajorDivisions).LabelForeColor;

		    return labelForeColor;
		}
		
		protected override Color GetLabelBackColor(object instance)
		{
			Axis axis = instance as Axis;
			
			Color labelBackColor = Color.Empty;
			
			if (axis != null)
				labelBackColor = ((ScaleLabeledDivisions)axis.MajorDivisions).LabelBackColor;
			
			return labelBackColor;
		}
		
		protected override Color GetAxisMajorTickColor(object instance)
		{
			Axis axis = instance as Axis;
			
			Color foreColor = Color.Empty;
			
			if (axis != null)
				foreColor = axis.MajorDivisions.TickColor;
			
			return foreColor;
		}
		
		protected override Color GetAxisMinorTickColor(object instance)
		{
			Axis axis = instance as Axis;
			
			Color foreColor = Color.Empty;

			if (axis != null)
				foreColor = axis.MinorDivisions.TickColor;

		    return foreColor;
		}
	}
}
