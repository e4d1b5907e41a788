/*
 * Supplies the line color for the line-style preview. It finds the CartesianPlot being edited and
 * uses its X error-high color for an XYPlot or its real error-high color for a ComplexPlot; any
 * other case keeps the base color.
 */
using System.Resources;
using NationalInstruments.UI;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
	class CartesianHorizontalErrorHighLineStyleEditor : LineStyleEditor
	{
        protected override System.Drawing.Color LineColor
        {
            get
            {
                var color = base.LineColor;
                var plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (plot != null)
				{
					if (plot is XYPlot)
					{
                        color = ((XYPlot)plot).XErrorHighLineColor;
					}
					else if (plot is ComplexPlot)
					{
						color = ((ComplexPlot)plot).RealErrorHighLineColor;
					}
				}
                return color;
            }
        }
	}
}
