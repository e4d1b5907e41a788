/*
 * Overrides the line color that a LineStyleEditor previews for a vertical error high line, taking
 * it from the CartesianPlot found for the edited instance.
 */
using System.Drawing;
using System.Drawing.Design;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	internal class CartesianVerticalErrorHighLineStyleEditor : LineStyleEditor
	{
        protected override Color LineColor
        {
            get
            {
                Color retVal = base.LineColor;
                CartesianPlot cartesianPlot = DesignUtility.GetInstanceOfType(this.Instance, typeof(CartesianPlot)) as CartesianPlot;

                if (cartesianPlot != null)
                {
                    // XYPlot supplies its Y error high color and ComplexPlot its imaginary one.
                    // Any other CartesianPlot, or no plot found, keeps the base color.
                    if (cartesianPlot is XYPlot)
                        retVal = ((XYPlot)cartesianPlot).YErrorHighLineColor;
                    else if (cartesianPlot is ComplexPlot)
                        retVal = ((ComplexPlot)cartesianPlot).ImaginaryErrorHighLineColor;
                } 

                return retVal;
            }
        }
	}
}
