using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using System.ComponentModel.Design;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Provides a UITypeEditor that displays a drop-down list box allowing you to edit a property of type
	/// CartesianVerticalErrorLowLineStyle.
	/// </summary>
	internal class CartesianVerticalErrorLowLineStyleEditor : LineStyleEditor
	{
		#region LineStyleEditor Overrides

		/// <inheritdoc cref="LineStyleEditor.LineColor" />
		protected override Color LineColor
		{
			get
			{
				// Starts from the base colour. An XYPlot uses its Y error-low colour, a
				// ComplexPlot its imaginary error-low colour, and any other plot or no plot keeps
				// the base colour.
				Color lineColor = base.LineColor;
				var cartesianPlot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
				if(cartesianPlot != null)
				{
					var xyPlot = cartesianPlot as XYPlot;
					if (xyPlot != null)
					{
						lineColor = xyPlot.YErrorLowLineColor;
					}
					else
					{
						var XYZPlot = cartesianPlot as ComplexPlot;
						if (XYZPlot != null)
							lineColor = XYZPlot.ImaginaryErrorLowLineColor;
					}
				}
				return lineColor;
			}
		}

		#endregion
	}
}
