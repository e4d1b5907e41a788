using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	internal class ComplexYAxisCaptionPositionEditor : YAxisCaptionPositionEditor
	{
		/// <summary>
		/// Optionally provides a color to use as the backcolor for the caption
		/// swatch. "Ambient" is to indicate that specifying an alternative to
		/// the current <see cref="BackColor"/> of the ControlEntity need not be
		/// what the editor displays.
		/// </summary>
		protected override Color AmbientCaptionBackColor
		{
			get
			{
				ComplexYAxis yAxis =
					DesignUtility.GetInstanceOfType(
					Instance, typeof(ComplexYAxis)) as ComplexYAxis;

				// Assumes the edited instance is a ComplexYAxis; otherwise this dereference
				// throws.
				Color yAxisColor = yAxis.CaptionBackColor;

				// If the caption back colour equals the owner's back colour, the owner's caption
				// back colour is shown instead, because a swatch drawn on the owner's background
				// would otherwise vanish.
				if(yAxis.Owner != null && yAxis.Owner.BackColor == yAxisColor)
				{
					yAxisColor = yAxis.Owner.CaptionBackColor;
				}

				return yAxisColor;
			}
		}

		protected override Color CaptionForeColor
		{
			get
			{
				ComplexYAxis yAxis =
					DesignUtility.GetInstanceOfType(
					Instance, typeof(ComplexYAxis)) as ComplexYAxis;
				return yAxis.CaptionForeColor;
			}
		}

		protected override Color CaptionBackColor
		{
			get
			{
				ComplexYAxis yAxis =
					DesignUtility.GetInstanceOfType(
					Instance, typeof(ComplexYAxis)) as ComplexYAxis;
				return yAxis.CaptionBackColor;
			}
		}

		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			// The background uses the back colour of the control that owns the axis, so the
			// caption preview appears as it would on the form.
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds,
				GraphicsUtility.GetBackColorFromComplexAxis(Instance));
		}
	}
}
