/*
 * Supplies the axis colors that the ScaleTypeEditor base uses to draw its preview. The background
 * comes from the axis back color, and each color getter reads the edited Axis's major or minor
 * division settings.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;

using NationalInstruments.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Edits axis <see cref="ScaleType">types</see>.
	/// </summary>
	class AxisScaleTypeEditor : ScaleTypeEditor
	{
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromAxis(Instance));
		}

		protected override Color GetLabelForeColor(object instance)
		{
			// A null or non-Axis instance makes the cast yield null rather than throw, so the
			// method returns Color.Empty.
			Axis axis = instance as Axis;
			Color retVal = Color.Empty;

            if (axis != null)
				retVal = axis.MajorDivisions.LabelForeColor;

			return retVal;
		}

		protected override Color GetLabelBackColor(object instance)
		{
			Axis axis = instance as Axis;
			Color retVal = Color.Empty;
			
			if (axis != null)
				retVal = axis.MajorDivisions.LabelBackColor;

			return retVal;
		}

		protected override Color GetAxisMajorTickColor(object instance)
		{
			Axis axis = instance as Axis;
			Color retVal = Color.Empty;
			
			if (axis != null)
				retVal = axis.MajorDivisions.TickColor;

			return retVal;
		}

		protected override Color GetAxisMinorTickColor(object instance)
		{
			Axis axis = instance as Axis;
			Color retVal = Color.Empty;
			
			// Only the minor tick color is read from MinorDivisions; the label and major tick
			// colors come from MajorDivisions.
			if (axis != null)
				retVal = axis.MinorDivisions.TickColor;

			return retVal;
		}
	}
}
