using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing;


using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Class to support XYRangeAnnotation range line style editor.
    /// </summary>
    internal class XYRangeAnnotationRangeLineStyleEditor : LineStyleEditor
    {
        /// <summary>
        /// Gets the line color.
        /// </summary>
        protected override System.Drawing.Color LineColor
        {
            get
            {
                // The line preview uses the range line color when the instance is a range
                // annotation.
                Color color = base.LineColor;
                XYRangeAnnotation rangeAnnotation = DesignUtility.GetInstanceOfType(Instance, typeof(XYRangeAnnotation)) as XYRangeAnnotation;
                if (rangeAnnotation != null)
                {
                    // The color in the line style editor for range annotations is the range line color.
                    color = rangeAnnotation.RangeLineColor;
                }

                return color;
            }
        }
    }
}
