using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NationalInstruments;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// UI type editor for complex Y axis location.
	/// </summary>
	internal class ComplexYAxisPositionEditor : YAxisPositionEditor
	{
		/// <summary>
		/// Draws the control's background (using CaptionBackColor property).
		/// </summary>
		/// <param name="graphics">The graphics object that will do the drawing.</param>
		/// <param name="bounds">The bounds of the control's background.</param>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			// The background color comes from the complex axis behind Instance.
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromComplexAxis(Instance));
		}

		/// <summary>
		/// Retrieves the ambient caption back color.
		/// </summary>
		protected override Color AmbientCaptionBackColor
		{
			get
			{
				// The ambient caption back color falls back to the owner's caption back color when
				// the owner's back color matches the axis caption back color.
				ComplexYAxis complexYAxis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(ComplexYAxis)) as ComplexYAxis;
				Color backColor = complexYAxis.CaptionBackColor;

 				// When the caption back color matches the owner's back color, use the owner's caption back color.
				if (null != complexYAxis.Owner && complexYAxis.Owner.BackColor == backColor)
					backColor = complexYAxis.Owner.CaptionBackColor;

				return backColor;
			}
		}
	}	// ComplexYAxisPositionEditor
}	// NationalInstruments.UI.Internal.Design
