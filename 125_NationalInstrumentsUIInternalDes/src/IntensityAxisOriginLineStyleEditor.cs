/*
 * Supplies the color used when previewing an intensity axis origin line style: the axis's
 * OriginLineColor when the edited instance resolves to an IntensityAxis, otherwise the base
 * editor's color.
 */
using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class IntensityAxisOriginLineStyleEditor : LineStyleEditor
    {

        protected override Color LineColor
        {
            get
            {
                Color outColor = base.LineColor;
                IntensityAxis axis = DesignUtility.GetInstanceOfType(Instance, typeof(IntensityAxis)) as IntensityAxis;
                if (null != axis)
                {
                    outColor = axis.OriginLineColor;
                }
                return outColor;
            }
        }
    }
}
