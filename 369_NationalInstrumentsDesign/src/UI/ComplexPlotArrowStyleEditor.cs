/*
 * Colors the arrow-style preview from a ComplexPlot. The background is the plot area color of the
 * plot's graph, and the arrow is drawn in the plot's ArrowColor. Each property falls back to the
 * base color when its lookup fails.
 */
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a designer type editor for XYPlot ArrowStyle.
    /// </summary>
    internal class ComplexPlotArrowStyleEditor : ArrowStyleEditor
    {
        #region Protected Properties

        /// <summary>
        /// Gets the background color.
        /// </summary>
        /// <value>The complex plot back color.</value>
        protected override System.Drawing.Color BackColor
        {
            get
            {
                var backColor = base.BackColor;
                if (DesignUtility.GetInstanceOfType(Instance, typeof(ComplexPlot)) is ComplexPlot complexPlot)
                {
                    // Only an owner that implements IGraph supplies PlotAreaColor; any other owner
                    // leaves the base back color in place.
                    if (complexPlot.Owner is IGraph owner)
                    {
                        backColor = owner.PlotAreaColor;
                    }
                }

                return backColor;
            }
        }

        protected override System.Drawing.Color ForeColor
        {
            get
            {
                var foreColor = base.ForeColor;
                // Here Instance itself must be a ComplexPlot; unlike BackColor, no
                // GetInstanceOfType lookup is done first.
                if (Instance is ComplexPlot complexPlot)
                {
                    foreColor = complexPlot.ArrowColor;
                }
                
                return foreColor;
            }
        }

        #endregion Protected Properties
    }
}
