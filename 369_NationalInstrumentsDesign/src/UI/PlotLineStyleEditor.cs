/*
 * Makes the line style editor take its color from the edited Plot when the instance yields one,
 * and otherwise keep the base editor's color.
 */
using NationalInstruments.UI;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a line style editor for the plot line control.
    /// </summary>
    internal class PlotLineStyleEditor : LineStyleEditor
    {
        protected override Color LineColor
        {
            get
            {
                Color lineColor = base.LineColor;

                Plot plot = DesignUtility.GetInstanceOfType(Instance, typeof(Plot)) as Plot;
                // The as cast gives null when no Plot is found, so the base color stays as the
                // fallback.
                if (plot != null)
                {
                    lineColor = plot.LineColor;
                }
                return lineColor;
            }
        }
    }
}
