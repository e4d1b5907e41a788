/*
 * Picks the line color used to draw this editor's line-style previews. It starts from the
 * LineStyleEditor base color and, when the edited instance resolves to an XYPlot or a ComplexPlot,
 * uses that plot's vertical high error line color instead.
 */
using System;
using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Type editor for CartesianVerticalErrorHigh LineStyles
    /// </summary>
    internal class CartesianVerticalErrorHighLineStyleEditor : LineStyleEditor
    {
        /// <summary>
        /// Gets the LineColor to use when drawing the line
        /// </summary>
        protected override Color LineColor
        {
            get
            {
                Color lineColor = base.LineColor;

                // The result is null when the instance does not resolve to a CartesianPlot, and
                // the base color is then kept.
                CartesianPlot cartesianPlot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (cartesianPlot != null)
                {
                    if (cartesianPlot is XYPlot)
                    {
                        lineColor = ((XYPlot)cartesianPlot).YErrorHighLineColor;
                    }
                    else if (cartesianPlot is ComplexPlot)
                    {
                        lineColor = ((ComplexPlot)cartesianPlot).ImaginaryErrorHighLineColor;
                    }
                }

                // A CartesianPlot that is neither an XYPlot nor a ComplexPlot also returns the
                // base color unchanged.
                return lineColor;
            }
        }
    }
}
