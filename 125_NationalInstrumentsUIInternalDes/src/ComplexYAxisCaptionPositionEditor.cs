using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NationalInstruments;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// UI type editor for complex Y-axis caption.
	/// </summary>
	internal class ComplexYAxisCaptionPositionEditor : YAxisCaptionPositionEditor
	{
		/// <summary>
		/// Retrieves the ambient caption back color.
		/// </summary>
		protected override Color AmbientCaptionBackColor
		{
			get
			{
				// The axis is looked up by type from Instance and is assumed to be found.
				ComplexYAxis complexYAxis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(ComplexYAxis)) as ComplexYAxis;
				Color backColor = complexYAxis.CaptionBackColor;
				
				// When the caption back color matches the owner's back color, use the owner's caption back color.
				if (null != complexYAxis.Owner && complexYAxis.Owner.BackColor == backColor)
					backColor = complexYAxis.Owner.CaptionBackColor;

				return backColor;
			}
		}


		 
		/// <summary>
		/// Retrieves the complex Y-axis caption fore color.
		/// </summary>
		protected override Color CaptionForeColor
		{
			get
			{
				// The fore color comes straight from the axis, with no fallback to the owner.
				ComplexYAxis complexYAxis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(ComplexYAxis)) as ComplexYAxis;
				return complexYAxis.CaptionForeColor;
			}
		}

		/// <summary>
		/// Retrieves the complex Y-axis caption back color.
		/// </summary>
		protected override Color CaptionBackColor
		{
			get
			{
				ComplexYAxis complexYAxis = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(ComplexYAxis)) as ComplexYAxis;
				return complexYAxis.CaptionBackColor;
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
	}	// ComplexYAxisCaptionPositionEditor
}	// NationalInstruments.UI.Internal.Design
