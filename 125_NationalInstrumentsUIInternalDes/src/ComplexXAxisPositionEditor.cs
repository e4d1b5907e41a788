using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NationalInstruments;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// UI type editor for complex x-axis location.
	/// </summary>
	internal class ComplexXAxisPositionEditor : XAxisPositionEditor
	{
		/// <summary>
		/// Retrieves the ambient caption back color.
		/// </summary>
		protected override Color AmbientCaptionBackColor
		{
			get
			{
				// The same ambient rule as the caption position editor applies: an owner with a
				// matching back color supplies the caption back color.
				ComplexXAxis complexXAxis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(ComplexXAxis)) as ComplexXAxis;
				Color backColor = complexXAxis.CaptionBackColor;
				
				// When the caption back color matches the owner's back color, use the owner's caption back color.
				if (null != complexXAxis.Owner && complexXAxis.Owner.BackColor == backColor)
					backColor = complexXAxis.Owner.CaptionBackColor;

				return backColor;
			}
		}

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
	}	// ComplexXAxisPositionEditor
}	// NationalInstruments.UI.Internal.Design
