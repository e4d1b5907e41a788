/*
 * Previews line-to-base styles in the edited CartesianPlot's LineToBaseColor. When the edited
 * object isn't a CartesianPlot, it keeps the LimeGreen default from LineStyleEditor.
 */
using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class LineToBaseStyleEditor : LineStyleEditor
    {
        #region Base Class Overrides
        protected override Color LineColor
        {
            get
            {
                Color foreColor = base.LineColor;
                CartesianPlot instance = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (instance != null)
                { foreColor = instance.LineToBaseColor; }
                return foreColor;
            }
        }
        #endregion
    }
}
