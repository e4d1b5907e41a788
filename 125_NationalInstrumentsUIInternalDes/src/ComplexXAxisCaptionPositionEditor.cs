using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NationalInstruments;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// UI type editor for complex x-axis caption.
	/// </summary>
	internal class ComplexXAxisCaptionPositionEditor : XAxisCaptionPositionEditor
	{
		/// <summary>
		/// Retrieves the ambient caption back color.
		/// </summary>
		protected override Color AmbientCaptionBackColor
		{
			get
			{
				// The editor's Instance may be the axis itself or an object that holds one; the
				// axis is looked up by type and is assumed to be found.
				ComplexXAxis complexXAxis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(ComplexXAxis)) as ComplexXAxis;
				Color backColor = complexXAxis.CaptionBackColor;
				
				// When the caption back color matches the owner's back color, use the owner's caption back color.
				if (null != complexXAxis.Owner && complexXAxis.Owner.BackColor == backColor)
					backColor = complexXAxis.Owner.CaptionBackColor;

				return backColor;
			}
		}

		/// <summary>
		/// Retrieves the complex x-axis caption fore color.
		/// </summary>
		protected override Color CaptionForeColor
		{
			get
			{
				// The fore color comes straight from the axis, with no fallback to the owner.
				ComplexXAxis complexXAxis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(ComplexXAxis)) as ComplexXAxis;
				return complexXAxis.CaptionForeColor;
			}
		}

		/// <summary>
		/// Retrieves the complex x-axis caption back color.
		/// </summary>
		protected override Color CaptionBackColor
		{
			get
			{
				ComplexXAxis complexXAxis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(ComplexXAxis)) as ComplexXAxis;
				return complexXAxis.CaptionBackColor;
			}
		}

		/// <summary>
		/// Draws the control's background (using CaptionBackColor property).
		/// </summary>
		/// <param name="graphics">The graphics object that will do the drawing.</param>
		/// <param name="bounds">The bounds of the control's background.</param>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			// The background color is taken from the complex axis behind Instance rather than from
			// the editor control.
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromComplexAxis(Instance));
		}
	}	// ComplexXAxisCaptionPositionEditor
}	// NationalInstruments.UI.Internal.Design
