#region Using

using System.Drawing;
using NationalInstruments.UI;

#endregion

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// XAxisPositionEditor for ComplexXAxisPosition.
	/// </summary>
	internal class ComplexXAxisPositionEditor : XAxisPositionEditor
	{
		/// <summary>
		/// Choose the property used to color the captions of the axis control.
		/// </summary>
		/// <remarks>The CaptionBackColor of the axis is used, unless it equals the BackColor
		/// of the owning Graph; then the Graph's CaptionBackColor is shown instead.</remarks>
		protected override Color AmbientCaptionBackColor
		{
			get
			{
				// The cast result is used without a null check, so Instance must always resolve to
				// a ComplexXAxis here.
				ComplexXAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexXAxis)) as ComplexXAxis;
				Color captionBackColor = axis.CaptionBackColor;
				// When the caption back color matches the graph back color the preview would be
				// invisible, so the graph's caption back color is shown instead.
				if (axis.Owner != null && axis.Owner.BackColor == captionBackColor)
				{
					captionBackColor = axis.Owner.CaptionBackColor;
				}
				return captionBackColor;
			}
		}

		/// <inheritdoc/>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			// The background comes from the complex axis's control back color, not the plot area.
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, 
				bounds, GraphicsUtility.GetBackColorFromComplexAxis(Instance));
		}
	}
}
