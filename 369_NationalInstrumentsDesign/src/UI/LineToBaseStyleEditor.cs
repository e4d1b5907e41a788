using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// This class is responsible for providing the editor for the LineToBaseStyle property of the Cartesianplot
    /// </summary>
    internal class LineToBaseStyleEditor : LineStyleEditor
    {
        /// <summary>
        /// Gets the LineColor - in case of LineToBase dropdown, the Owner is the Plot and not the ControlEntity,
        /// we need to modify the property so as to use the Owner - Plot's LineToBaseColor.
        /// </summary>
        protected override Color LineColor
        {
            get
            {
                // The base color is kept when the instance is not inside a CartesianPlot.
                Color color = base.LineColor;
                CartesianPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (plot != null)
                {
                    // The line-to-base preview uses the plot's LineToBaseColor, because here the
                    // owner is the plot and not the control entity.
                    color = plot.LineToBaseColor;
                }
                return color;
            }
        }
    }
}
